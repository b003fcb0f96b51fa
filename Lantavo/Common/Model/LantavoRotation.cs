namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Rotation by a right angle.
    /// </summary>
    public enum LantavoRotation
    {
        /// <summary>
        /// No rotation
        /// </summary>
        _0,
        /// <summary>
        /// 90 degrees
        /// </summary>
        _90,
        /// <summary>
        /// 180 degrees
        /// </summary>
        _180,
        /// <summary>
        /// 270 degrees
        /// </summary>
        _270
    }
}
