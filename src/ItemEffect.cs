/// <summary>
/// Three effect choices, Pulsing, Fade and None, numbered 0 to 2.
/// </summary>
public enum ItemEffect { Pulsing, Fade, None }
