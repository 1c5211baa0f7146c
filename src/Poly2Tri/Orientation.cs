namespace Poly2Tri
{
    /// <summary>
    /// Defined orientation.
    /// </summary>
    public enum Orientation
    {
        /// <summary>
        /// Winding of a point triple. Collinear means the points lie on one line and have no
        /// winding.
        /// </summary>
        CW,
        CCW,
        Collinear
    }
}
