// Stand-in for Playtomic's PlayerLevel: IdnetSample only names it as the type of a field.
public class PlayerLevel { }
