// Stand-in for Dynamo, the host that loads the node, which no registry serves: only what the node uses.
using Dynamo.Graph.Nodes;
using ProtoCore.AST.AssociativeAST;
using System;
using System.Collections.Generic;

namespace Dynamo.Graph.Nodes
{
    public class NodeNameAttribute(string name) : Attribute
    {
        public string Name { get; protected set; } = name;
    }

    /// <summary>
    /// Both arguments are ignored and no description is kept in this stub, unlike Dynamo, which
    /// resolves the description text from the resource type.
    /// </summary>
    public class NodeDescriptionAttribute(string description, Type resourceType) : Attribute;

    /// <summary>
    /// The category argument is dropped, so ElementCategory stays null in this stub, unlike Dynamo,
    /// which stores the category there.
    /// </summary>
    public class NodeCategoryAttribute(string category) : Attribute
    {
        public string ElementCategory { get; set; }
    }

    public class IsDesignScriptCompatibleAttribute : Attribute;

    public record PortModel(string Name);
}

namespace CoreNodeModels
{
    public enum SelectionState { Done }

    public record DynamoDropDownItem(string Name, object Item);

    public abstract class DSDropDownBase
    {
        protected DSDropDownBase(string outputName) : this(outputName, [], [new PortModel(outputName)])
        {
        }

        protected DSDropDownBase(string outputName, IEnumerable<PortModel> inPorts, IEnumerable<PortModel> outPorts)
        {
            InPorts = inPorts;
            OutPorts = outPorts;
            PopulateItemsCore("");
        }

        public IEnumerable<PortModel> InPorts { get; }
        public IEnumerable<PortModel> OutPorts { get; }
        public List<DynamoDropDownItem> Items { get; } = [];
        public int SelectedIndex { get; set; }

        protected abstract SelectionState PopulateItemsCore(string currentSelection);
        public abstract IEnumerable<AssociativeNode> BuildOutputAst(List<AssociativeNode> inputAstNodes);
        public IdentifierNode GetAstIdentifierForOutputIndex(int outputIndex) => new($"out{outputIndex}");
    }
}

namespace ProtoCore.AST.AssociativeAST
{
    public abstract record AssociativeNode;
    public record StringNode(string Value) : AssociativeNode;
    public record IdentifierNode(string Value) : AssociativeNode;
    public record FunctionCallNode(Delegate Function, List<AssociativeNode> Arguments) : AssociativeNode;
    public record BinaryExpressionNode(AssociativeNode LeftNode, AssociativeNode RightNode) : AssociativeNode;

    public static class AstFactory
    {
        public static StringNode BuildStringNode(string value) => new(value);
        public static FunctionCallNode BuildFunctionCall(Delegate function, List<AssociativeNode> arguments) => new(function, arguments);
        public static BinaryExpressionNode BuildAssignment(AssociativeNode lhs, AssociativeNode rhs) => new(lhs, rhs);
    }
}
