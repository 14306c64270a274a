// Stand-in for Unity's UI (UnityEngine.UI): texts and images with no renderer behind them.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public CanvasRenderer canvasRenderer { get; } = new CanvasRenderer();

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) =>
            canvasRenderer.Fade(alpha, duration);
    }

    public class Text : Graphic
    {
        public string text { get; set; }
    }

    public class Image : Graphic { }
}
