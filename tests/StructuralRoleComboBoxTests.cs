/*
 * Checks the role drop-down against the stub host: the items built at construction, the call its
 * output assigns, the fallback for an empty list, the node name, and restoring from saved JSON.
 * RunOutput runs the output as the host would and checks that it targets output 0.
 */
using AnalyticalAutomation.Properties;
using AnalyticalAutomationGUI.ComboBox;
using Autodesk.Revit.DB.Structure;
using Dynamo.Graph.Nodes;
using Newtonsoft.Json;
using ProtoCore.AST.AssociativeAST;
using System;
using System.Linq;
using System.Reflection;
using Xunit;

public class StructuralRoleComboBoxTests
{
    // Builds the node's output and runs the call it assigns, as Dynamo would.
    static object RunOutput(StructuralRoleComboBox node)
    {
        var assignment = (BinaryExpressionNode)node.BuildOutputAst([]).Single();
        Assert.Equal(node.GetAstIdentifierForOutputIndex(0), assignment.LeftNode);
        var call = (FunctionCallNode)assignment.RightNode;
        // Each argument is cast to StringNode, and DynamicInvoke wraps any exception the callee
        // throws in a TargetInvocationException.
        return call.Function.DynamicInvoke(call.Arguments.Select(a => ((StringNode)a).Value).ToArray());
    }

    [Fact]
    public void PlacedNodeListsTheRolesByNameWithCombinedSelected()
    {
        var node = new StructuralRoleComboBox();

        Assert.Equal(Enum.GetValues<AnalyticalStructuralRole>().Cast<object>(), node.Items.Select(i => i.Item));
        Assert.Equal(node.Items.Select(i => i.Item.ToString()), node.Items.Select(i => i.Name));
        Assert.Equal(0, node.SelectedIndex);
    }

    [Fact]
    public void OutputCallsByNameWithTheSelectedRole()
    {
        // Index 3 gives Wall only if the items follow the enum's declaration order: Combined,
        // Column, Slab, Wall.
        var node = new StructuralRoleComboBox { SelectedIndex = 3 };

        Assert.Equal(AnalyticalStructuralRole.Wall, RunOutput(node));
    }

    [Fact]
    public void OutputWithNoItemsIsInvalid()
    {
        var node = new StructuralRoleComboBox();
        // SelectedIndex stays 0 with no items, so the node must fall back to Invalid.
        node.Items.Clear();

        Assert.Equal(AnalyticalStructuralRole.Invalid, RunOutput(node));
    }

    [Fact]
    public void NodeNameComesFromTheResourcesOrStaysTheKey()
    {
        Assert.Equal(Resources.R146, typeof(StructuralRoleComboBox).GetCustomAttribute<NodeNameAttribute>().Name);
        Assert.Equal("R999", new CustomNodeNameAttribute("R999").Name);
    }

    [Fact]
    public void ReopenedNodeKeepsItsSavedPortsAndSelection()
    {
        var node = JsonConvert.DeserializeObject<StructuralRoleComboBox>(
            "{\"InPorts\":[],\"OutPorts\":[{\"Name\":\"Saved\"}],\"SelectedIndex\":2}");

        Assert.Equal("Saved", node.OutPorts.Single().Name);
        // Index 2 is Slab in the enum's declaration order.
        Assert.Equal(AnalyticalStructuralRole.Slab, RunOutput(node));
    }
}
