// Stand-in for the id.net SDK, a sign-in and cloud-save service that can't be had here. It signs
// in a local user named after the machine's user, keeps posted keys and high scores in memory
// for this run, and calls every callback at once, in the caller's frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

public class Idnet
{
    public static readonly Idnet I = new Idnet();

    public enum GameMode { OnlineSave, LocalSave }

    public class User
    {
        internal User(string nickname) { Nickname = nickname; }

        public string Nickname { get; }

        public static User Current { get; internal set; }

        public static bool LoggedIn() => Current != null;
    }

    public class AchievementUnlocker
    {
        public AchievementUnlocker(string name, string key) { Name = name; }

        public string Name { get; }
    }

    readonly Dictionary<string, object> saved = new Dictionary<string, object>();
    readonly List<(string nickname, int score)> scores = new List<(string, int)>();
    string appId;

    public string GameName { get; set; }
    public GameMode CurrentMode { get; set; }

    public void Initialize(string appId, bool debug) => this.appId = appId;

    /// <summary>There is no browser session: a user not signed in during this run stays signed
    /// out, and the callbacks get an exception.</summary>
    public void AutoLogin(Action<User, Exception> callback, Action<Exception> failed = null)
    {
        Exception error = User.LoggedIn() ? null : new Exception("No id.net session for " + appId);
        callback?.Invoke(User.Current, error);
        if (error != null) failed?.Invoke(error);
    }

    public void LoginRegister(Action<Exception> callback = null)
    {
        User.Current = new User(Environment.UserName);
        callback?.Invoke(null);
    }

    public void Logout(Action<Exception> callback = null)
    {
        User.Current = null;
        callback?.Invoke(null);
    }

    public void Post<T>(string key, T value, Action<Exception> callback)
    {
        Exception error = SignedOut();
        if (error == null) saved[key] = value;
        callback?.Invoke(error);
    }

    /// <summary>A key never posted gives an empty key and a value whose fields are all zero.</summary>
    public void Get<T>(string key, Action<KeyValuePair<string, T>, Exception> callback)
    {
        Exception error = SignedOut();
        if (error != null) callback(default, error);
        else if (saved.TryGetValue(key, out object value)) callback(new KeyValuePair<string, T>(key, (T)value), null);
        else callback(new KeyValuePair<string, T>("", Blank<T>()), null);
    }

    static T Blank<T>() => typeof(T).IsValueType || typeof(T) == typeof(string)
        ? default
        : (T)RuntimeHelpers.GetUninitializedObject(typeof(T));

    public void DeleteKey(string key, Action<Exception> callback)
    {
        Exception error = SignedOut();
        if (error == null) saved.Remove(key);
        callback?.Invoke(error);
    }

    public void PostHighscore(int score, Action<Exception> callback)
    {
        Exception error = SignedOut();
        if (error == null) scores.Add((User.Current.Nickname, score));
        callback?.Invoke(error);
    }

    public void Leaderboard(string table, string mode, string period, Action<Exception> callback)
    {
        foreach (var entry in scores.OrderByDescending(s => s.score)) Debug.Log(entry.nickname + " " + entry.score);
        callback?.Invoke(null);
    }

    public void Profile(Action<Exception> callback) => Debug.Log("id.net profile: " + User.Current?.Nickname);
    public void ListAchievements(Action<Exception> callback) => Debug.Log("id.net achievements");
    public void UnlockAchievement(AchievementUnlocker achievement, Action<Exception> callback) =>
        Debug.Log("id.net achievement: " + achievement.Name);
    public void Y8LogoClicked() => Debug.Log("logo clicked: " + GameName);
    public void IdnetLogoClick() => Debug.Log("id.net logo clicked");

    static Exception SignedOut() => User.LoggedIn() ? null : new Exception("Not signed in to id.net");
}
