namespace ValroLix
{
    /// <summary>
    /// What a timeline plays: everything, the visible part, or from the start or to the end.
    /// </summary>
    public enum PlaybackRange
    {
        All,
        Timeline,
        TimelineStartAll,
        TimelineEndAll
    }
}
