/// <summary>
/// Directions a gradient can run: vertical, horizontal, or either diagonal.
/// </summary>
public enum GradientDir
{
    Vertical,
    Horizontal,
    DiagonalLeftToRight,
    DiagonalRightToLeft
}
