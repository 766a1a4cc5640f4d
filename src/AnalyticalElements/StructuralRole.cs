/*
 * Parses a role name, case-sensitively, into its AnalyticalStructuralRole; unknown names throw.
 */
using Autodesk.Revit.DB.Structure;
using System;

namespace AnalyticalAutomation.AnalyticalElements
{
    public static class StructuralRole
    {
        public static object ByName(string name) => Enum.Parse<AnalyticalStructuralRole>(name);
    }
}
