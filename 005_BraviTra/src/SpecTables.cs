/*
 * Declares thirty internal static string-to-int dictionaries, Table01 to Table30, on one class in
 * the global namespace, outside BraviTra. No field has an initialiser and there is no static
 * constructor, so each one is null until some code assigns it.
 */
using System;
using System.Collections.Generic;

#region Spec
internal class SpecTables
{
    /// <summary>
    /// The fields are writable, so code in the assembly can swap a whole table; a caller holding
    /// the earlier reference keeps reading the old dictionary, and an indexer lookup of an absent
    /// key throws KeyNotFoundException.
    /// </summary>
    internal static Dictionary<String, int> Table01;
    internal static Dictionary<String, int> Table02;
    internal static Dictionary<String, int> Table03;
    internal static Dictionary<String, int> Table04;
    internal static Dictionary<String, int> Table05;
    internal static Dictionary<String, int> Table06;
    internal static Dictionary<String, int> Table07;
    internal static Dictionary<String, int> Table08;
    internal static Dictionary<String, int> Table09;
    internal static Dictionary<String, int> Table10;
    internal static Dictionary<String, int> Table11;

    internal static Dictionary<String, int> Table12;
    internal static Dictionary<String, int> Table13;
    internal static Dictionary<String, int> Table14;
    internal static Dictionary<String, int> Table15;
    internal static Dictionary<String, int> Table16;
    internal static Dictionary<String, int> Table17;
    internal static Dictionary<String, int> Table18;
    internal static Dictionary<String, int> Table19;
    internal static Dictionary<String, int> Table20;
    internal static Dictionary<String, int> Table21;
    internal static Dictionary<String, int> Table22;
    internal static Dictionary<String, int> Table23;
    internal static Dictionary<String, int> Table24;
    internal static Dictionary<String, int> Table25;
    internal static Dictionary<String, int> Table26;

    internal static Dictionary<String, int> Table27;
    internal static Dictionary<String, int> Table28;
    internal static Dictionary<String, int> Table29;
    internal static Dictionary<String, int> Table30;
}
#endregion
