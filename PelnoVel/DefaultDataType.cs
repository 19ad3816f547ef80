namespace PelnoVel
{
    /// <summary>
    /// Default data type codes.
    /// </summary>
    public class DefaultDataType
    {
        /// <summary>
        /// Const values compile into callers, so changing one requires recompiling them.
        /// </summary>
        public const int Unknown = 0;
        public const int Scalar = 1;
        public const int Vector = 5;

        public const int HTML = 6;
        public const int Image = 7;
    }
}
