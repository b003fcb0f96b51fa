namespace De.Lantavo.RenteLor
{
    /// <summary>
    /// When the scanner runs its optical adjustment before a scan.
    /// </summary>
    public enum LantavoDorrelorOpticalAdjust
    {
        PerformIfPossible,
        PerformAlways,
        PerformNever,
        PerformIfNeeded,
        Shade
    }
}
