using System;

namespace LansaLio
{
    /// <summary>
    /// A BRAVOZA version parsed from "Major.Minor.Release.Revision"; missing parts are 0.
    /// </summary>
    class BravozaBinary : IComparable<BravozaBinary>
    {
        public int Major { get; }
        public int Minor { get; }
        public int Release { get; }
        public int Revision { get; }

        public BravozaBinary(string version)
        {
            string[] parts = version.Split('.');
            Major = part(parts, 0);
            Minor = part(parts, 1);
            Release = part(parts, 2);
            Revision = part(parts, 3);
        }

        private static int part(string[] parts, int index)
        {
            return index < parts.Length ? int.Parse(parts[index]) : 0;
        }

        /// <summary>
        /// Orders by Major, then Minor only: versions that differ in Release or Revision compare as
        /// equal. Runner.MyOrderingClass holds the full order.
        /// </summary>
        public int CompareTo(BravozaBinary other)
        {
            if (Major != other.Major)
                return Major.CompareTo(other.Major);
            return Minor.CompareTo(other.Minor);
        }

        public override string ToString()
        {
            return Major + "." + Minor + "." + Release + "." + Revision;
        }
    }
}
