using System;

namespace LansaLio
{
/// <summary>
/// Simple interface to access name-value pairs
/// </summary>
    interface IPropertyMap
    {
        /// <summary>
        /// A missing key may give null.
        /// </summary>
        String getProperty(String key);
    }
}
