/*
 * Defines a Dynamo dropdown node that lists analytical structural roles and turns the chosen one
 * into a call to StructuralRole.ByName with the role's enum name. A custom node-name attribute
 * swaps a resource key for its looked-up text when one exists. PopulateItemsCore rebuilds the item
 * list, and BuildOutputAst reads the selected item whenever the graph is compiled.
 */
using AnalyticalAutomation.AnalyticalElements;
using Autodesk.Revit.DB.Structure;
using CoreNodeModels;
using Dynamo.Graph.Nodes;
using Newtonsoft.Json;
using ProtoCore.AST.AssociativeAST;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace AnalyticalAutomationGUI.ComboBox
{
    public sealed class CustomNodeNameAttribute : NodeNameAttribute
    {
        public CustomNodeNameAttribute(string name) : base(name)
        {
            // The key is first passed to the base as the name, then replaced by the
            // invariant-culture resource string; if the lookup yields null or empty, the raw key
            // stays as the node name.
            var localizedName = AnalyticalAutomation.Properties.Resources.ResourceManager.GetString(name, CultureInfo.InvariantCulture);
            if (!string.IsNullOrEmpty(localizedName))
                Name = localizedName;
        }
    }

    [CustomNodeName("R146")]
    [NodeDescription("R137", typeof(AnalyticalAutomation.Properties.Resources))]
    [NodeCategory("AnalyticalAutomation.AnalyticalElements.StructuralRole", ElementCategory = "AnalyticalAutomation.AnalyticalElements.StructuralRole")]
    [IsDesignScriptCompatible]
    public class StructuralRoleComboBox : DSDropDownBase
    {
        public StructuralRoleComboBox() : base(AnalyticalAutomation.Properties.Resources.R145)
        {
        }

        /// <summary>
        /// Used when a saved graph is deserialized, so its stored ports are reused rather than
        /// created anew.
        /// </summary>
        [JsonConstructor]
        public StructuralRoleComboBox(IEnumerable<PortModel> inPorts, IEnumerable<PortModel> outPorts) : base(AnalyticalAutomation.Properties.Resources.R145, inPorts, outPorts)
        {
        }

        protected override SelectionState PopulateItemsCore(string currentSelection)
        {
            // Clearing first keeps repeated calls from duplicating entries, so index 0 is always
            // Combined and index 7 always Invalid.
            Items.Clear();
            Items.Add(new DynamoDropDownItem(AnalyticalAutomation.Properties.Resources.R138, AnalyticalStructuralRole.Combined));
            Items.Add(new DynamoDropDownItem(AnalyticalAutomation.Properties.Resources.R139, AnalyticalStructuralRole.Column));
            Items.Add(new DynamoDropDownItem(AnalyticalAutomation.Properties.Resources.R142, AnalyticalStructuralRole.Slab));
            Items.Add(new DynamoDropDownItem(AnalyticalAutomation.Properties.Resources.R141, AnalyticalStructuralRole.Wall));
            Items.Add(new DynamoDropDownItem(AnalyticalAutomation.Properties.Resources.R140, AnalyticalStructuralRole.Foundation));
            Items.Add(new DynamoDropDownItem(AnalyticalAutomation.Properties.Resources.R144, AnalyticalStructuralRole.Scaffold));
            Items.Add(new DynamoDropDownItem(AnalyticalAutomation.Properties.Resources.R143, AnalyticalStructuralRole.Shell));
            Items.Add(new DynamoDropDownItem(AnalyticalAutomation.Properties.Resources.R112, AnalyticalStructuralRole.Invalid));

            // The passed currentSelection is not consulted, so each repopulation selects Combined.
            SelectedIndex = 0;
            return SelectionState.Done;
        }

        public override IEnumerable<AssociativeNode> BuildOutputAst(List<AssociativeNode> inputAstNodes)
        {
            var currentRole = AnalyticalStructuralRole.Invalid;
            // If the list is empty or the item is not the enum, the role falls back to Invalid.
            if (Items.Any() && Items[SelectedIndex].Item is AnalyticalStructuralRole)
                currentRole = (AnalyticalStructuralRole)Items[SelectedIndex].Item;

            List<AssociativeNode> args = new List<AssociativeNode>()
            {
              AstFactory.BuildStringNode(Enum.GetName(typeof(AnalyticalStructuralRole), currentRole))
            };

            var node = AstFactory.BuildFunctionCall(new Func<string, object>(StructuralRole.ByName), args);
            // The call result is bound to output port 0; inputAstNodes is not used.
            return new List<AssociativeNode> { AstFactory.BuildAssignment(GetAstIdentifierForOutputIndex(0), node) };

        }
    }
}
