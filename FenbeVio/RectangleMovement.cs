namespace FenbeVio
{
    /// <summary>
    /// How CalcRectMovement moves a rectangle through the buffer.
    /// </summary>
    public enum RectangleMovement
    {
        left,
        right,
        up,
        down,
        up_left,
        up_right,
        down_left,
        down_right,
        peekaboo_bottom,
        peekaboo_top,
        peekaboo_left,
        peekaboo_right
    }
}
