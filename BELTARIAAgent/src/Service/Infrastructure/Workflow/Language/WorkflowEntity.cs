/*
 * Turns a Workflow XML element into a tree of subs and statements, and writes that tree back out
 * as XML. WorkflowEntity.Load makes one SubWorkflowEntity per child element and keys it by name.
 * Each sub gets its statements from WorkflowStatementEntity.LoadList. LoadList maps each element
 * name to a statement class through Create and lets the new object read its own attributes; choose
 * and loop go back into LoadList for their bodies. ToXML works the same way in reverse: each level
 * writes its own tags, escapes attribute text and appends its children's output. Each statement's
 * RuntimeProxy wraps the entity in a runtime object, so this tree is what execution works from.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Text;
using System.Xml;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Runtime;

namespace BELTARIA.Agent.Service.Infrastructure.Workflow.Language
{
    /// <summary>
    /// A task's workflow as held in the task XML:
    /// <code>
    /// &lt;Workflow&gt;
    ///   &lt;Main&gt; statements &lt;/Main&gt;
    ///   &lt;Sub name="..." [onerror-step|onerror-sub="..."]&gt; statements &lt;/Sub&gt;
    /// &lt;/Workflow&gt;
    /// </code>
    /// Statements: call-step, call-sub, assign, choose (when/otherwise), loop, break, continue,
    /// halt and return.
    /// </summary>
    public class WorkflowEntity
    {
        /// <summary>
        /// Serves both as the element name and as the dictionary key for Main. A Sub whose name
        /// attribute is "Main" therefore lands on the same key as the Main element.
        /// </summary>
        public const string MainName = "Main";

        /// <summary>
        /// Keyed by sub name. Load fills it, and Main and other lookups read from it.
        /// </summary>
        private Dictionary<string, SubWorkflowEntity> subWorkflowEntityDic = new Dictionary<string, SubWorkflowEntity>();

        public Dictionary<string, SubWorkflowEntity> SubWorkflowEntityDic
        {
            get { return subWorkflowEntityDic; }
        }

        public SubWorkflowEntity Main
        {
            get
            {
                SubWorkflowEntity main;
                // TryGetValue leaves main null when no Main element was loaded, so callers must
                // test the result for null.
                subWorkflowEntityDic.TryGetValue(MainName, out main);
                return main;
            }
        }

        /// <summary>
        /// Reads the Workflow element; a statement of unknown name throws.
        /// </summary>
        public void Load(XmlNode workflowNode)
        {
            // Clearing first makes a second Load replace the earlier subs instead of merging with
            // them.
            subWorkflowEntityDic.Clear();
            foreach (XmlNode node in workflowNode.ChildNodes)
            {
                // Text, whitespace and comment nodes between the sub elements are skipped.
                if (node.NodeType != XmlNodeType.Element) continue;
                SubWorkflowEntity sub = new SubWorkflowEntity();
                // Every element not named Main is read as a sub, whatever its element name is. A
                // missing name attribute gives the empty-string key.
                sub.Name = node.Name == MainName ? MainName : WorkflowStatementEntity.Attribute(node, "name");
                // FromNode returns null when neither onerror attribute is present, so ErrorHandler
                // may be null here. ToXML writes these attributes back only for Sub elements, not
                // for Main.
                sub.ErrorHandler = OnErrorEntity.FromNode(node);
                // LoadList throws on an unknown statement. Because the dictionary was already
                // cleared, a failed Load leaves only the subs read before the failure.
                sub.WorkflowStatementList.AddRange(WorkflowStatementEntity.LoadList(node));
                // The indexer overwrites, so with duplicate sub names the later element wins.
                subWorkflowEntityDic[sub.Name] = sub;
            }
        }

        /// <summary>
        /// Returns the builder rather than a string, so callers can keep appending; subs are
        /// written in the dictionary's enumeration order.
        /// </summary>
        public StringBuilder ToXML()
        {
            StringBuilder sb = new StringBuilder("<Workflow>");
            foreach (SubWorkflowEntity sub in subWorkflowEntityDic.Values)
                sb.Append(sub.ToXML());
            return sb.Append("</Workflow>");
        }
    }

    /// <summary>
    /// Main or a named sub of a workflow.
    /// </summary>
    public class SubWorkflowEntity : ErrorHandleEnable
    {
        private List<WorkflowStatementEntity> workflowStatementList = new List<WorkflowStatementEntity>();

        public string Name { get; set; }

        public List<WorkflowStatementEntity> WorkflowStatementList
        {
            get { return workflowStatementList; }
        }

        public OnErrorEntity ErrorHandler { get; set; }

        public bool HasErrorHandler
        {
            // Only checks the type, not the name. That is enough for handlers built by FromNode,
            // because it only creates handlers that have a non-empty name.
            get { return ErrorHandler != null && ErrorHandler.ErrorHandlerType != OnErrorCallType.None; }
        }

        /// <summary>True when the sub already ends with a halt (one per statement list).</summary>
        public bool FindHalt()
        {
            // Looks only at the sub's direct statements. A halt nested inside a choose or loop is
            // not found.
            return workflowStatementList.Exists(statement => statement is HaltEntity);
        }

        /// <summary>True when the sub already has a return (one per statement list).</summary>
        public bool FindReturn()
        {
            // Like FindHalt, this sees only top-level statements, not those nested in choose or
            // loop bodies.
            return workflowStatementList.Exists(statement => statement is ReturnEntity);
        }

        public StringBuilder ToXML()
        {
            StringBuilder sb = new StringBuilder();
            // Main is written as a bare <Main> with no name or handler attributes. Every other sub
            // becomes <Sub> with an escaped name and its handler attributes.
            if (Name == WorkflowEntity.MainName)
                sb.Append("<Main>");
            else
                sb.AppendFormat("<Sub name=\"{0}\"{1}>", SecurityElement.Escape(Name), OnErrorEntity.ToAttributes(ErrorHandler));
            foreach (WorkflowStatementEntity statement in workflowStatementList)
                sb.Append(statement.ToXML());
            sb.Append(Name == WorkflowEntity.MainName ? "</Main>" : "</Sub>");
            return sb;
        }
    }

    /// <summary>
    /// The handler a statement or sub names for errors: onerror-step="name" or
    /// onerror-sub="name".
    /// </summary>
    public class OnErrorEntity
    {
        public OnErrorCallType ErrorHandlerType { get; set; }

        public string HandlerName { get; set; }

        public OnErrorEntity()
        {
            // None with an empty name is the "no handler" value. ToAttributes writes nothing for
            // it.
            ErrorHandlerType = OnErrorCallType.None;
            HandlerName = string.Empty;
        }

        internal static OnErrorEntity FromNode(XmlNode node)
        {
            string step = WorkflowStatementEntity.Attribute(node, "onerror-step");
            string sub = WorkflowStatementEntity.Attribute(node, "onerror-sub");
            // onerror-step wins when both attributes are given. For example, onerror-step="A"
            // onerror-sub="B" gives a CallStep handler named A, and B is dropped.
            if (step.Length > 0)
                return new OnErrorEntity { ErrorHandlerType = OnErrorCallType.CallStep, HandlerName = step };
            if (sub.Length > 0)
                return new OnErrorEntity { ErrorHandlerType = OnErrorCallType.CallSub, HandlerName = sub };
            // Callers treat the null result differently: CallStepEntity swaps in an empty
            // OnErrorEntity, while subs and call-sub keep null.
            return null;
        }

        internal static string ToAttributes(OnErrorEntity handler)
        {
            // Nothing is written for a null handler, a None type or an empty name, so an element
            // without a handler gets no onerror attribute on output.
            if (handler == null || handler.ErrorHandlerType == OnErrorCallType.None || string.IsNullOrEmpty(handler.HandlerName))
                return string.Empty;
            // The leading space lets the result be appended straight after the previous attribute.
            // Any type other than CallStep is written as onerror-sub.
            return string.Format(" {0}=\"{1}\"", handler.ErrorHandlerType == OnErrorCallType.CallStep ? "onerror-step" : "onerror-sub",
                SecurityElement.Escape(handler.HandlerName));
        }
    }

    /// <summary>
    /// Base of the workflow statements. RuntimeProxy gives the runtime object that performs it.
    /// </summary>
    public abstract class WorkflowStatementEntity
    {
        public abstract IPerformable RuntimeProxy();

        public abstract StringBuilder ToXML();

        /// <summary>
        /// Called only by LoadList, right after Create has chosen the concrete class from the
        /// element name.
        /// </summary>
        protected abstract void Load(XmlNode node);

        internal static string Attribute(XmlNode node, string name)
        {
            // Attributes is null for non-element nodes. A missing attribute comes back as the
            // empty string, so callers test Length or Equals rather than null.
            XmlAttribute attribute = node.Attributes == null ? null : node.Attributes[name];
            return attribute == null ? string.Empty : attribute.Value;
        }

        internal static List<WorkflowStatementEntity> LoadList(XmlNode parent)
        {
            List<WorkflowStatementEntity> list = new List<WorkflowStatementEntity>();
            // Child order is kept, so statements run and are written back in document order.
            foreach (XmlNode node in parent.ChildNodes)
            {
                if (node.NodeType != XmlNodeType.Element) continue;
                // An unknown element name throws here, before any of its attributes are read.
                WorkflowStatementEntity statement = Create(node.Name);
                statement.Load(node);
                list.Add(statement);
            }
            return list;
        }

        private static WorkflowStatementEntity Create(string elementName)
        {
            switch (elementName)
            {
                case "call-step": return new CallStepEntity();
                case "call-sub": return new CallSubEntity();
                case "assign": return new AssignEntity();
                case "choose": return new ChooseEntity();
                case "loop": return new LoopEntity();
                case "break": return new BreakEntity();
                case "continue": return new ContinueEntity();
                case "halt": return new HaltEntity();
                case "return": return new ReturnEntity();
                default:
                    throw new WFRuntimeException(string.Format("Unknown workflow statement <{0}>", elementName));
            }
        }

        protected static string Escape(string value)
        {
            // Null becomes the empty string. SecurityElement.Escape replaces <, >, &, " and ' with
            // entities, so the value can sit inside a double-quoted attribute.
            return SecurityElement.Escape(value ?? string.Empty);
        }
    }

    /// <summary>
    /// A property a call-step sets on the step after it ran: &lt;property name="" expression=""
    /// share="true|false"/&gt;. Shared ones are kept in the runtime context for later steps.
    /// </summary>
    [Serializable]
    public class StepProperty
    {
        public string Name { get; set; }
        public string Expression { get; set; }
        public string Value { get; set; }
        public bool Share { get; set; }
    }

    /// <summary>
    /// &lt;call-step name="" persistent="true|false" onerror-halt="true|false"
    /// [onerror-step|onerror-sub=""]&gt;&lt;property .../&gt;&lt;/call-step&gt;
    /// </summary>
    public class CallStepEntity : WorkflowStatementEntity, ErrorHandleEnable
    {
        /// <summary>
        /// Keyed by property name. Two property elements with the same name leave only the later
        /// one.
        /// </summary>
        private IDictionary<string, StepProperty> auxiliaryProperties = new Dictionary<string, StepProperty>();

        public CallStepEntity()
        {
            CallName = string.Empty;
            // A call-step is persistent unless told otherwise. Load keeps this default and ToXML
            // writes the attribute only when it is false.
            Persistent = true;
            OnErrorHalt = OnErrorHalt.None;
            ErrorHandler = new OnErrorEntity();
        }

        public string CallName { get; set; }
        public bool Persistent { get; set; }
        public OnErrorHalt OnErrorHalt { get; set; }
        public OnErrorEntity ErrorHandler { get; set; }

        public bool HasErrorHandler
        {
            get { return ErrorHandler != null && ErrorHandler.ErrorHandlerType != OnErrorCallType.None && !string.IsNullOrEmpty(ErrorHandler.HandlerName); }
        }

        public IDictionary<string, StepProperty> AuxiliaryProperties
        {
            get { return auxiliaryProperties; }
            set { auxiliaryProperties = value; }
        }

        public override IPerformable RuntimeProxy() { return new CallStep(this); }

        protected override void Load(XmlNode node)
        {
            CallName = Attribute(node, "name");
            string persistent = Attribute(node, "persistent");
            // Only "false", in any letter case, turns persistence off. For example, "False" gives
            // false, while "0" or "no" still gives true.
            Persistent = persistent.Length == 0 || !persistent.Equals("false", StringComparison.OrdinalIgnoreCase);
            string halt = Attribute(node, "onerror-halt");
            // Three states: "true" maps to True, "false" to False, and a missing or any other
            // value to None. ToXML writes the attribute only when it is not None, so an absent
            // attribute stays absent.
            OnErrorHalt = halt.Equals("true", StringComparison.OrdinalIgnoreCase) ? OnErrorHalt.True
                : halt.Equals("false", StringComparison.OrdinalIgnoreCase) ? OnErrorHalt.False : OnErrorHalt.None;
            // Unlike call-sub, a call-step's ErrorHandler is never left null after Load.
            ErrorHandler = OnErrorEntity.FromNode(node) ?? new OnErrorEntity();
            foreach (XmlNode child in node.ChildNodes)
            {
                // Children other than property elements are ignored silently, whereas LoadList
                // throws on unknown names.
                if (child.NodeType != XmlNodeType.Element || child.Name != "property") continue;
                StepProperty property = new StepProperty
                {
                    Name = Attribute(child, "name"),
                    Expression = Attribute(child, "expression"),
                    Share = Attribute(child, "share").Equals("true", StringComparison.OrdinalIgnoreCase)
                };
                auxiliaryProperties[property.Name] = property;
            }
        }

        public override StringBuilder ToXML()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("<call-step name=\"{0}\"", Escape(CallName));
            if (!Persistent) sb.Append(" persistent=\"false\"");
            if (OnErrorHalt != OnErrorHalt.None) sb.AppendFormat(" onerror-halt=\"{0}\"", OnErrorHalt == OnErrorHalt.True ? "true" : "false");
            sb.Append(OnErrorEntity.ToAttributes(ErrorHandler));
            // With no properties the element is self-closed. Otherwise each property is written as
            // a child, with share always spelled out.
            if (auxiliaryProperties.Count == 0)
                return sb.Append("/>");
            sb.Append(">");
            foreach (StepProperty property in auxiliaryProperties.Values)
                sb.AppendFormat("<property name=\"{0}\" expression=\"{1}\" share=\"{2}\"/>", Escape(property.Name), Escape(property.Expression), property.Share ? "true" : "false");
            return sb.Append("</call-step>");
        }
    }

    /// <summary>
    /// &lt;call-sub name="" return="parameter" [onerror-step|onerror-sub=""]/&gt;
    /// </summary>
    public class CallSubEntity : WorkflowStatementEntity, ErrorHandleEnable
    {
        public CallSubEntity()
        {
            CallName = string.Empty;
            ReturnParameter = string.Empty;
        }

        public string CallName { get; set; }
        public string ReturnParameter { get; set; }
        public OnErrorEntity ErrorHandler { get; set; }

        public bool HasErrorHandler
        {
            // The null check is needed because Load stores FromNode's result, which is null when
            // no onerror attribute is present.
            get { return ErrorHandler != null && ErrorHandler.ErrorHandlerType != OnErrorCallType.None && !string.IsNullOrEmpty(ErrorHandler.HandlerName); }
        }

        public override IPerformable RuntimeProxy() { return new CallSub(this); }

        protected override void Load(XmlNode node)
        {
            CallName = Attribute(node, "name");
            // Empty when the attribute is missing. ToXML then leaves the return attribute out.
            ReturnParameter = Attribute(node, "return");
            ErrorHandler = OnErrorEntity.FromNode(node);
        }

        public override StringBuilder ToXML()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("<call-sub name=\"{0}\"", Escape(CallName));
            if (!string.IsNullOrEmpty(ReturnParameter)) sb.AppendFormat(" return=\"{0}\"", Escape(ReturnParameter));
            return sb.Append(OnErrorEntity.ToAttributes(ErrorHandler)).Append("/>");
        }
    }

    /// <summary>
    /// &lt;assign parameter="" expression=""/&gt;
    /// </summary>
    public class AssignEntity : WorkflowStatementEntity
    {
        public string Parameter { get; set; }
        public string Expression { get; set; }

        public override IPerformable RuntimeProxy() { return new Assign(this); }

        protected override void Load(XmlNode node)
        {
            Parameter = Attribute(node, "parameter");
            Expression = Attribute(node, "expression");
        }

        public override StringBuilder ToXML()
        {
            // Both attributes are always written. Escape turns an unset (null) Parameter or
            // Expression into an empty value.
            return new StringBuilder().AppendFormat("<assign parameter=\"{0}\" expression=\"{1}\"/>", Escape(Parameter), Escape(Expression));
        }
    }

    /// <summary>
    /// &lt;choose&gt;&lt;when condition=""&gt;...&lt;/when&gt;&lt;otherwise&gt;...&lt;/otherwise&gt;&lt;/choose&gt;;
    /// the branches keep their order, the otherwise branch is keyed "otherwise".
    /// </summary>
    public class ChooseEntity : WorkflowStatementEntity
    {
        public const string Otherwise = "otherwise";

        /// <summary>
        /// Branch order is kept here, while whens holds each branch's statements. Both are keyed by
        /// the condition text, and the otherwise branch uses the key "otherwise".
        /// </summary>
        private readonly List<string> orderedConditions = new List<string>();
        private readonly Dictionary<string, List<WorkflowStatementEntity>> whens = new Dictionary<string, List<WorkflowStatementEntity>>();

        public List<string> OrderedConditions
        {
            get { return orderedConditions; }
        }

        public Dictionary<string, List<WorkflowStatementEntity>> Whens
        {
            get { return whens; }
        }

        public List<WorkflowStatementEntity> this[string condition]
        {
            // An unknown condition throws KeyNotFoundException. AddEntity, FindHalt and FindReturn
            // index whens the same way.
            get { return whens[condition]; }
        }

        public bool ExistWhen(string condition)
        {
            return whens.ContainsKey(condition);
        }

        public void AddWhen(string condition, List<WorkflowStatementEntity> statements)
        {
            // A duplicate condition makes Dictionary.Add throw before orderedConditions is
            // touched. A second otherwise element or a second when without a condition therefore
            // fails the load.
            whens.Add(condition, statements);
            // The otherwise branch always stays last.
            int otherwise = orderedConditions.IndexOf(Otherwise);
            // Example: with the order [a, otherwise], adding b finds otherwise at index 1 and
            // inserts b there, giving [a, b, otherwise]. Adding otherwise itself simply appends.
            if (condition != Otherwise && otherwise >= 0)
                orderedConditions.Insert(otherwise, condition);
            else
                orderedConditions.Add(condition);
        }

        public void ReplaceWhen(string oldCondition, string newCondition)
        {
            List<WorkflowStatementEntity> statements = whens[oldCondition];
            whens.Remove(oldCondition);
            whens.Add(newCondition, statements);
            // The renamed branch keeps both its place in the order and its statement list.
            orderedConditions[orderedConditions.IndexOf(oldCondition)] = newCondition;
        }

        public void AddEntity(string condition, WorkflowStatementEntity statement)
        {
            whens[condition].Add(statement);
        }

        public bool FindHalt(string condition)
        {
            return whens[condition].Exists(statement => statement is HaltEntity);
        }

        public bool FindReturn(string condition)
        {
            return whens[condition].Exists(statement => statement is ReturnEntity);
        }

        public void RemoveWhen(string condition)
        {
            whens.Remove(condition);
            // Removing a condition that is not present does nothing to either collection.
            orderedConditions.Remove(condition);
        }

        public override IPerformable RuntimeProxy() { return new Choose(this); }

        protected override void Load(XmlNode node)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.NodeType != XmlNodeType.Element) continue;
                // Any child not named otherwise is taken as a when branch. A missing condition
                // attribute gives the empty-string key.
                string condition = child.Name == Otherwise ? Otherwise : Attribute(child, "condition");
                AddWhen(condition, LoadList(child));
            }
        }

        public override StringBuilder ToXML()
        {
            StringBuilder sb = new StringBuilder("<choose>");
            foreach (string condition in orderedConditions)
            {
                // The otherwise branch is written as its own element without a condition; every
                // other branch becomes a when with its condition escaped.
                sb.Append(condition == Otherwise ? "<otherwise>" : string.Format("<when condition=\"{0}\">", Escape(condition)));
                foreach (WorkflowStatementEntity statement in whens[condition])
                    sb.Append(statement.ToXML());
                sb.Append(condition == Otherwise ? "</otherwise>" : "</when>");
            }
            return sb.Append("</choose>");
        }
    }

    /// <summary>
    /// &lt;loop condition=""&gt;...&lt;/loop&gt;: runs its statements until the condition holds.
    /// </summary>
    public class LoopEntity : WorkflowStatementEntity
    {
        private List<WorkflowStatementEntity> workflowStatementList = new List<WorkflowStatementEntity>();

        public LoopEntity()
        {
            Condition = string.Empty;
        }

        public string Condition { get; set; }

        public List<WorkflowStatementEntity> WorkflowStatementList
        {
            get { return workflowStatementList; }
        }

        public void Add(WorkflowStatementEntity statement)
        {
            workflowStatementList.Add(statement);
        }

        public override IPerformable RuntimeProxy() { return new Loop(this); }

        protected override void Load(XmlNode node)
        {
            // Empty when the attribute is missing. ToXML always writes the condition attribute,
            // even when it is empty.
            Condition = Attribute(node, "condition");
            workflowStatementList.AddRange(LoadList(node));
        }

        public override StringBuilder ToXML()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("<loop condition=\"{0}\">", Escape(Condition));
            foreach (WorkflowStatementEntity statement in workflowStatementList)
                sb.Append(statement.ToXML());
            return sb.Append("</loop>");
        }
    }

    public class BreakEntity : WorkflowStatementEntity
    {
        public override IPerformable RuntimeProxy() { return new Break(this); }
        /// <summary>
        /// Attributes and child elements of &lt;break&gt; are not read, so they are dropped on
        /// output.
        /// </summary>
        protected override void Load(XmlNode node) { }
        public override StringBuilder ToXML() { return new StringBuilder("<break/>"); }
    }

    public class ContinueEntity : WorkflowStatementEntity
    {
        public override IPerformable RuntimeProxy() { return new Continue(this); }
        /// <summary>
        /// As with break, nothing inside or on the element is kept.
        /// </summary>
        protected override void Load(XmlNode node) { }
        public override StringBuilder ToXML() { return new StringBuilder("<continue/>"); }
    }

    /// <summary>
    /// &lt;halt with-error="true|false" error-message=""/&gt;
    /// </summary>
    public class HaltEntity : WorkflowStatementEntity
    {
        public HaltEntity()
        {
            ErrorMessage = string.Empty;
        }

        public bool WithError { get; set; }
        public string ErrorMessage { get; set; }

        public override IPerformable RuntimeProxy() { return new Halt(this); }

        protected override void Load(XmlNode node)
        {
            // WithError is true only for "true" in any letter case; any other value, or none,
            // means false.
            WithError = Attribute(node, "with-error").Equals("true", StringComparison.OrdinalIgnoreCase);
            ErrorMessage = Attribute(node, "error-message");
        }

        public override StringBuilder ToXML()
        {
            // Both attributes are always written, even when the message is empty.
            return new StringBuilder().AppendFormat("<halt with-error=\"{0}\" error-message=\"{1}\"/>", WithError ? "true" : "false", Escape(ErrorMessage));
        }
    }

    /// <summary>
    /// &lt;return value=""/&gt;: ends the sub; the value (parameters consolidated) goes to the
    /// call-sub's return parameter.
    /// </summary>
    public class ReturnEntity : WorkflowStatementEntity
    {
        public ReturnEntity()
        {
            Value = string.Empty;
        }

        /// <summary>
        /// The raw text from the value attribute. Parameters in it are consolidated only when the
        /// return statement is performed.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// The value as evaluated when the return statement was performed.
        /// </summary>
        public string ReturnValue { get; set; }

        public override IPerformable RuntimeProxy() { return new Return(this); }

        protected override void Load(XmlNode node)
        {
            // A missing attribute leaves Value as the empty string, which is also its constructor
            // default.
            Value = Attribute(node, "value");
        }

        public override StringBuilder ToXML()
        {
            return new StringBuilder().AppendFormat("<return value=\"{0}\"/>", Escape(Value));
        }
    }
}
