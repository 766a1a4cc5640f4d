#:project ../src/AnalyticalAutomation.csproj
// Does Dynamo's part: places the node, picks the item at the argument's index, then runs the call its output holds.
using AnalyticalAutomationGUI.ComboBox;
using ProtoCore.AST.AssociativeAST;

var node = new StructuralRoleComboBox();
if (args.Length > 0)
    node.SelectedIndex = int.Parse(args[0]);
var call = (FunctionCallNode)((BinaryExpressionNode)node.BuildOutputAst([]).Single()).RightNode;
var role = call.Function.DynamicInvoke(call.Arguments.Select(a => ((StringNode)a).Value).ToArray());
Console.WriteLine($"{node.Items[node.SelectedIndex].Name}: {role}");
