/// <summary>
/// Two gradient modes, named global and local, chosen between by callers.
/// </summary>
public enum GradientMode
{
    Global,
    Local
}
