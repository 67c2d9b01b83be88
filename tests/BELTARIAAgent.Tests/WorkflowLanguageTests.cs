/*
 * Tests the workflow language model. WorkflowEntity.Load turns a Workflow element holding Main and
 * named Sub elements into SubWorkflowEntity objects that hold statement entities, and ToXML writes
 * them back out. WorkflowStack detects a sub call that would recurse. Node parses a string and
 * hands the root element to Load.
 */
using System.Linq;
using System.Xml;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Language;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Runtime;
using Xunit;

namespace BELTARIA.Agent.Tests
{
    public class WorkflowLanguageTests
    {
        /// <summary>
        /// Returns the document element rather than the document, because Load is given the
        /// Workflow element itself.
        /// </summary>
        private static XmlNode Node(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.DocumentElement;
        }

        [Fact]
        public void TaskWorkflowIsReadIntoSubsAndStatementsAndWrittenBackTheSame()
        {
            string xml = "<Workflow><Main><call-step name=\"Check\" onerror-halt=\"false\"/>"
                + "<choose><when condition=\"equals(${x}, 1)\"><call-sub name=\"Fix\" return=\"r\"/></when><otherwise><halt with-error=\"true\" error-message=\"no\"/></otherwise></choose></Main>"
                + "<Sub name=\"Fix\" onerror-step=\"Log\"><loop condition=\"great-than(${n}, 3)\"><assign parameter=\"n\" expression=\"add(${n}, 1)\"/><break/></loop><return value=\"${n}\"/></Sub></Workflow>";

            WorkflowEntity workflow = new WorkflowEntity();
            workflow.Load(Node(xml));

            // Main is stored under the key Main next to the named sub Fix, in that order.
            Assert.Equal(new[] { "Main", "Fix" }, workflow.SubWorkflowEntityDic.Keys.ToArray());
            CallStepEntity call = Assert.IsType<CallStepEntity>(workflow.Main.WorkflowStatementList[0]);
            Assert.Equal("Check", call.CallName);
            // The attribute onerror-halt="false" maps to OnErrorHalt.False. With no handler
            // attribute on the call, HasErrorHandler is false.
            Assert.Equal(OnErrorHalt.False, call.OnErrorHalt);
            Assert.False(call.HasErrorHandler);
            ChooseEntity choose = Assert.IsType<ChooseEntity>(workflow.Main.WorkflowStatementList[1]);
            // OrderedConditions keeps the when conditions in document order, followed by the
            // ChooseEntity.Otherwise key. The indexer returns one branch's statements by its
            // condition text.
            Assert.Equal(new[] { "equals(${x}, 1)", ChooseEntity.Otherwise }, choose.OrderedConditions.ToArray());
            Assert.Equal("r", Assert.IsType<CallSubEntity>(choose["equals(${x}, 1)"].Single()).ReturnParameter);
            SubWorkflowEntity fix = workflow.SubWorkflowEntityDic["Fix"];
            // On a Sub, onerror-step becomes an error handler of type CallStep whose HandlerName
            // is the attribute value.
            Assert.Equal(OnErrorCallType.CallStep, fix.ErrorHandler.ErrorHandlerType);
            Assert.Equal("Log", fix.ErrorHandler.HandlerName);
            LoopEntity loop = Assert.IsType<LoopEntity>(fix.WorkflowStatementList[0]);
            // Index 1 is the break that follows the assign, so statements inside a loop keep their
            // document order.
            Assert.IsType<BreakEntity>(loop.WorkflowStatementList[1]);

            WorkflowEntity again = new WorkflowEntity();
            // The XML written by ToXML is loaded again and written once more, and both texts must
            // match, so every attribute Load reads has to come back out of ToXML.
            again.Load(Node(workflow.ToXML().ToString()));
            Assert.Equal(workflow.ToXML().ToString(), again.ToXML().ToString());
        }

        [Fact]
        public void UnknownStatementIsRefused()
        {
            WorkflowEntity workflow = new WorkflowEntity();
            // An element outside the statement set, here jump, makes Load throw WFRuntimeException
            // rather than skip it.
            Assert.Throws<WFRuntimeException>(() => workflow.Load(Node("<Workflow><Main><jump/></Main></Workflow>")));
        }

        [Fact]
        public void StackFindsASubThatWouldCallItselfAgain()
        {
            // Pushes Main, A and B as a running call chain, so a new call to A would recurse.
            WorkflowStack<SubWorkflow> stack = new WorkflowStack<SubWorkflow>();
            stack.Push(new SubWorkflow(new SubWorkflowEntity { Name = "Main" }, null, null));
            stack.Push(new SubWorkflow(new SubWorkflowEntity { Name = "A" }, null, null));
            stack.Push(new SubWorkflow(new SubWorkflowEntity { Name = "B" }, null, null));

            Assert.True(stack.CheckCircle("A"));
            Assert.False(stack.CheckCircle("C"));
            // GetCircle lists the frames from the top of the stack down to the named sub, here B
            // and then A, which is the cycle a call to A would close.
            Assert.Equal(new[] { "B", "A" }, stack.GetCircle("A").ToArray());
        }
    }
}
