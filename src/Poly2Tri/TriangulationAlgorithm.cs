namespace Poly2Tri
{
    /// <summary>
    /// Algorithm to use.
    /// </summary>
    public enum TriangulationAlgorithm
    {
        /// <summary>
        /// The only algorithm defined.
        /// </summary>
        DTSweep,
    }

    /// <summary>
    /// Which triangulation mode to use.
    /// </summary>
    public enum TriangulationMode
    {
        Unconstrained,
        Constrained,
        Polygon
    }
}
