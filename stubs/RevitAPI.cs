// Stand-in for the Revit API, which no registry serves: only the roles the node lists.
namespace Autodesk.Revit.DB.Structure
{
    public enum AnalyticalStructuralRole { Combined, Column, Slab, Wall, Foundation, Scaffold, Shell, Invalid }
}
