/*
 * Checks, by reflection over the agent's built assembly and without running the agent, that the
 * console's proxy types and log-on code agree with the agent. The contract test walks each agent
 * service contract that has a console counterpart. Through the recursive Pair it collects
 * agent-to-proxy type pairs and mismatch messages in two shared fields. It then builds sample
 * values with Fill and round-trips each through both types with Cross. The log-on test feeds the
 * console's ping and fault mapping with RealProxy stub channels and the agent's own error codes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Xml;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels;
using Xunit;

namespace AgentServiceClient.Tests
{
    /// <summary>
    /// The agent's and the console's sides of the wire, read from the agent's build (no agent runs):
    /// the types its contracts carry and the faults its log-on raises.
    /// </summary>
    public class ContractTests
    {
        /// <summary>
        /// Agent type to its console counterpart. A type is added at most once, and it is added
        /// before its members are walked, so cyclic member graphs end.
        /// </summary>
        private readonly Dictionary<Type, Type> pairs = new Dictionary<Type, Type>();
        /// <summary>
        /// Every mismatch found by Pair, Operations and the round trips is collected here rather
        /// than thrown, so one run reports all of them together.
        /// </summary>
        private readonly List<string> faults = new List<string>();

        private static Assembly Agent()
        {
            // The base directory is trimmed first, or GetFileName would return an empty name. For
            // example, ".../bin/Debug/net48/" yields "Debug" and "net48", so the agent is loaded
            // from BELTARIAAgent/bin/Debug/net48 under the root.
            string here = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
            return Assembly.LoadFrom(Path.Combine(AgentService.Root, "BELTARIAAgent", "bin", Path.GetFileName(Path.GetDirectoryName(here)), Path.GetFileName(here), "BELTARIAAgent.exe"));
        }

        /// <summary>
        /// The log-on (BELTARIALoginViewModel.Logon, through AgentConsoleController.InitializeServiceClient
        /// and VersionCheckUtility.CheckRSPService, whose WPF-free parts run here): an agent that can't be
        /// reached or hasn't started is told apart from a refused Windows log-on, which goes on to the
        /// credential prompt; the agent's locked-account fault leads to the password reset, a wrong
        /// password fails the log-on (the expired-password code is the agent tests' part).
        /// </summary>
        [Fact]
        public void LogOnTellsItsFaultsApart()
        {
            long version;
            // Endpoint-not-found means no connection, a -1 answer means not fully started, and a
            // version number means OK. A security negotiation fault is not mapped and reaches the
            // caller.
            Assert.Equal(RSPServiceValidityResult.NoConnection, VersionCheckUtility.Ping(Pinging(new EndpointNotFoundException("no agent")), out version));
            Assert.Equal(RSPServiceValidityResult.NotFullyStarted, VersionCheckUtility.Ping(Pinging(-1L), out version));
            Assert.Equal(RSPServiceValidityResult.OK, VersionCheckUtility.Ping(Pinging(500000012L), out version));
            Assert.Throws<SecurityNegotiationException>(() => VersionCheckUtility.Ping(Pinging(new SecurityNegotiationException()), out version));

            // The codes are read from the agent's constants, so the test follows its numbering
            // instead of holding copies of it.
            Type codes = Agent().GetType("BELTARIA.Agent.Services.ErrorCode");
            Func<string, LoginResult> result = name => BELTARIALoginViewModel.ResultOf(new FaultException<RSPFault>(new RSPFault { ErrorCode = (int)codes.GetField(name).GetRawConstantValue() }));
            Assert.Equal(LoginResult.UserLocked, result("Logon_AccountLocked"));
            Assert.Equal(LoginResult.Fail, result("Logon_InvalidUserOrPwd"));
        }

        /// <summary>
        /// A general-service channel whose ping answers with the value or throws the exception.
        /// </summary>
        private static IGeneralSerivceChannel Pinging(object answer)
        {
            // Every method called on the transparent proxy goes to Answering.Invoke, so every call
            // on this channel gives the same answer.
            return (IGeneralSerivceChannel)new Answering(answer).GetTransparentProxy();
        }

        private class Answering : RealProxy
        {
            private readonly object answer;

            public Answering(object answer) : base(typeof(IGeneralSerivceChannel)) { this.answer = answer; }

            public override IMessage Invoke(IMessage message)
            {
                IMethodCallMessage call = (IMethodCallMessage)message;
                // Wrapping an exception in the ReturnMessage makes the proxy throw it at the
                // caller; any other value is returned with no out arguments.
                return answer is Exception ? new ReturnMessage((Exception)answer, call) : new ReturnMessage(answer, null, 0, null, call);
            }
        }

        /// <summary>
        /// Every type an operation of the agent's contracts (and their callbacks, known types and
        /// faults) carries is paired, by operation and data member, with the console proxy's type and
        /// must cross both ways unchanged (DataContractSerializer, as WCF).
        /// </summary>
        [Fact]
        public void EveryEntityTheAgentSendsReadsIntoTheConsoleProxyType()
        {
            Assembly agent = Agent();
            Type[] client = typeof(IUserService).Assembly.GetTypes();
            // Only interfaces that declare ServiceContract themselves are taken; inherited
            // attributes are not searched.
            Type[] contracts = agent.GetTypes().Where(t => t.IsInterface && t.IsDefined(typeof(ServiceContractAttribute), false)).ToArray();
            // Interfaces that serve as another contract's callback are skipped here and are paired
            // through their owning contract below, together with the proxy's callback.
            foreach (Type contract in contracts.Where(c => !contracts.Any(o => o.GetCustomAttribute<ServiceContractAttribute>(false).CallbackContract == c)))
            {
                // Matched by interface name alone; SingleOrDefault throws if the client has two
                // contract interfaces with the same name.
                Type proxy = client.SingleOrDefault(t => t.IsInterface && t.Name == contract.Name && t.IsDefined(typeof(ServiceContractAttribute), false));
                if (proxy == null) continue; // the REST and backend contracts, which the console does not call
                Operations(contract, proxy);
                // Known types are matched by data contract name; one with no match passes null,
                // which Pair records as a fault.
                foreach (ServiceKnownTypeAttribute known in contract.GetCustomAttributes<ServiceKnownTypeAttribute>(false))
                    Pair(known.Type, client.FirstOrDefault(t => ContractName(t) == ContractName(known.Type)));
                if (contract.GetCustomAttribute<ServiceContractAttribute>(false).CallbackContract != null)
                    Operations(contract.GetCustomAttribute<ServiceContractAttribute>(false).CallbackContract, proxy.GetCustomAttribute<ServiceContractAttribute>(false).CallbackContract);
            }

            // Abstract types cannot be instantiated for a round trip; their members were already
            // paired while the pairs were built.
            foreach (KeyValuePair<Type, Type> pair in pairs.Where(p => !p.Key.IsAbstract))
            {
                try
                {
                    // Each enum value crosses on its own. Other types cross twice: once with every
                    // member filled, once with reference-type members null.
                    if (pair.Key.IsEnum)
                        foreach (object value in Enum.GetValues(pair.Key)) Cross(value, pair.Key, pair.Value);
                    else
                    {
                        Cross(Fill(pair.Key, 0, true), pair.Key, pair.Value);
                        Cross(Fill(pair.Key, 0, false), pair.Key, pair.Value);
                    }
                }
                catch (Exception ex)
                {
                    // GetBaseException gives the innermost message, usually the serializer's own
                    // reason.
                    faults.Add(pair.Key.FullName + " as " + pair.Value.Name + ": " + ex.GetBaseException().Message);
                }
            }
            // The count guards against a walk that finds almost nothing, for instance when
            // contract names stop matching, which would otherwise pass with no faults.
            Assert.True(pairs.Count > 100, pairs.Count + " types paired");
            Assert.True(faults.Count == 0, string.Join(Environment.NewLine, faults));
        }

        /// <summary>
        /// The console's backup page changes the settings of an entity it was sent and sends it back with the
        /// strategy text the agent sent (a loaded row keeps it): the agent stores what the settings say.
        /// </summary>
        [Fact]
        public void ABackupStrategyChangedInTheConsoleIsStoredAsItsSettingsSay()
        {
            Type agentType = typeof(BELTARIA.Agent.Common.Entities.CompanyEntity);
            BELTARIA.Agent.Common.Entities.CompanyEntity loaded = new BELTARIA.Agent.Common.Entities.CompanyEntity();
            // Setting the property to its own value gives the entity strategy text, as a loaded
            // row has it; the next check confirms the console type received it.
            loaded.BackupStrategy = loaded.BackupStrategy;
            CompanyEntity shown = (CompanyEntity)Read(Write(loaded, agentType), typeof(CompanyEntity));
            Assert.NotNull(shown.backupStrategy);
            // Only the console's settings members change; the strategy text it was sent stays as
            // it was.
            shown.fullBackupEnable = true;
            shown.fullBackupTime = new BackupDate { timeString = "22:30:00" };
            // The console type is written and read back as the agent's entity, as the agent would
            // receive the save.
            var saved = (BELTARIA.Agent.Common.Entities.CompanyEntity)Read(Write(shown, typeof(CompanyEntity)), agentType);
            Assert.Contains("<Full Type=\"Daily\" Enable=\"true\" DayOfMonth=\"0\" DayOfWeek=\"Sunday\" Time=\"22:30:00\" />", saved.BackupStrategy);
        }

        /// <summary>
        /// Operations are matched by wire name; an agent operation the proxy lacks is skipped, not
        /// reported.
        /// </summary>
        private void Operations(Type contract, Type proxy)
        {
            foreach (MethodInfo operation in contract.GetMethods().Where(m => m.IsDefined(typeof(OperationContractAttribute), false)))
            {
                MethodInfo other = proxy.GetMethods().FirstOrDefault(m => OperationName(m) == OperationName(operation));
                if (other == null) continue;
                Pair(operation.ReturnType, other.ReturnType);
                // Parameters go by name; one the proxy does not send arrives as its default.
                foreach (ParameterInfo sent in other.GetParameters())
                {
                    // A parameter the proxy sends but the agent lacks is a fault; agent parameters
                    // the proxy never sends are not.
                    ParameterInfo taken = operation.GetParameters().FirstOrDefault(p => p.Name == sent.Name);
                    if (taken == null) faults.Add(contract.Name + "." + operation.Name + " takes no " + sent.Name);
                    else Pair(taken.ParameterType, sent.ParameterType);
                }
                // Fault detail types are matched by class name; a missing proxy fault passes null
                // and is recorded.
                foreach (FaultContractAttribute f in operation.GetCustomAttributes<FaultContractAttribute>())
                    Pair(f.DetailType, other.GetCustomAttributes<FaultContractAttribute>().Select(o => o.DetailType).FirstOrDefault(d => d.Name == f.DetailType.Name));
            }
        }

        /// <summary>
        /// The agent writes the value; the proxy type reads it and writes it back; the agent reads that.
        /// What the proxy misses or names otherwise is lost on the way and the two writings differ.
        /// </summary>
        private static void Cross(object value, Type agentType, Type proxyType)
        {
            string sent = Write(value, agentType);
            object read = Read(sent, proxyType);
            // The proxy's writing is read into the agent type and written again, so both strings
            // come from the agent's serializer and differ only where data was lost or renamed.
            string back = Write(Read(Write(read, proxyType), agentType), agentType);
            // The loop counts the common prefix. With at = 400, both excerpts start at character
            // 250; below 150 they start at 0.
            int at = 0;
            while (at < sent.Length && at < back.Length && sent[at] == back[at]) at++;
            if (sent != back) throw new InvalidDataException("sent ..." + sent.Substring(Math.Max(0, at - 150)) + " came back ..." + back.Substring(Math.Max(0, at - 150)));
        }

        private static DataContractSerializer Serializer(Type type)
        {
            // Ignoring extension data means members the reader does not know are dropped, not
            // carried back, so a loss shows in the second writing.
            return new DataContractSerializer(type, new DataContractSerializerSettings { IgnoreExtensionDataObject = true });
        }

        private static string Write(object value, Type type)
        {
            StringWriter text = new StringWriter();
            // The writer is disposed, and so flushed, before the text is read.
            using (XmlWriter writer = XmlWriter.Create(text)) Serializer(type).WriteObject(writer, value);
            return text.ToString();
        }

        private static object Read(string xml, Type type)
        {
            using (XmlReader reader = XmlReader.Create(new StringReader(xml))) return Serializer(type).ReadObject(reader);
        }

        private void Pair(Type agentType, Type proxyType)
        {
            // A null counterpart comes from a failed lookup by name in the callers.
            if (proxyType == null) { faults.Add("no proxy type for " + agentType); return; }
            // Nullable wrappers are removed so that int? pairs with int.
            agentType = Nullable.GetUnderlyingType(agentType) ?? agentType;
            proxyType = Nullable.GetUnderlyingType(proxyType) ?? proxyType;
            // For ref and out parameters, the element types are paired.
            if (agentType.IsByRef) { agentType = agentType.GetElementType(); proxyType = proxyType.GetElementType(); }
            // Both sides must be collections or neither. Two generic arguments are paired as
            // dictionary key and value; otherwise the element types are paired, so List<X> against
            // X[] pairs X with X.
            Type agentItem = Item(agentType), proxyItem = Item(proxyType);
            if (agentItem != null || proxyItem != null)
            {
                if (agentItem == null || proxyItem == null) faults.Add(agentType + " vs " + proxyType);
                else if (agentType.IsGenericType && agentType.GetGenericArguments().Length == 2)
                {
                    Pair(agentType.GetGenericArguments()[0], proxyType.GetGenericArguments()[0]);
                    Pair(agentType.GetGenericArguments()[1], proxyType.GetGenericArguments()[1]);
                }
                else Pair(agentItem, proxyItem);
                return;
            }
            // A proxy slot typed object is replaced by the client type with the same contract
            // name, if there is one.
            if (proxyType == typeof(object) && agentType != typeof(object))
                proxyType = typeof(IUserService).Assembly.GetTypes().FirstOrDefault(t => ContractName(t) == ContractName(agentType)) ?? proxyType;
            // Framework types, void and types already paired are not walked again.
            if (agentType.Assembly == typeof(object).Assembly || agentType == typeof(void) || pairs.ContainsKey(agentType)) return;
            // Only enums, data contracts and [Serializable] types are paired; any other type is
            // passed over without a fault.
            if (!agentType.IsEnum && !agentType.IsDefined(typeof(DataContractAttribute), false) && !agentType.IsDefined(typeof(SerializableAttribute), false)) return;
            pairs.Add(agentType, proxyType);
            if (agentType.IsEnum) return;
            // ToDictionary throws if two proxy members share a wire name.
            Dictionary<string, Type> proxyMembers = Members(proxyType).ToDictionary(m => m.Key, m => MemberType(m.Value));
            foreach (KeyValuePair<string, MemberInfo> member in Members(agentType))
            {
                Type proxyMember;
                // An agent member missing from the proxy is a fault unless the agent marks it
                // OptionalField.
                if (proxyMembers.TryGetValue(member.Key, out proxyMember)) Pair(MemberType(member.Value), proxyMember);
                else if (!member.Value.IsDefined(typeof(OptionalFieldAttribute), false)) faults.Add(proxyType.Name + " lacks " + member.Key);
            }
            // Known types of the agent type are looked up in the proxy's assembly by contract
            // name.
            foreach (KnownTypeAttribute known in agentType.GetCustomAttributes<KnownTypeAttribute>(false).Where(k => k.Type != null))
                Pair(known.Type, proxyType.Assembly.GetTypes().FirstOrDefault(t => ContractName(t) == ContractName(known.Type)));
        }

        private static string OperationName(MethodInfo method)
        {
            OperationContractAttribute operation = method.GetCustomAttribute<OperationContractAttribute>();
            // Methods without OperationContract give null, so they never match an agent operation,
            // whose name is never null.
            return operation == null ? null : operation.Name ?? method.Name;
        }

        private static string ContractName(Type type)
        {
            DataContractAttribute contract = type.GetCustomAttribute<DataContractAttribute>(false);
            // Only the name is compared; data contract namespaces are not.
            return contract == null || contract.Name == null ? type.Name : contract.Name;
        }

        private static Type Item(Type type)
        {
            // String and byte[] are enumerable but go over the wire as single values, so they are
            // not treated as collections.
            if (type == typeof(string) || type == typeof(byte[])) return null;
            if (type.IsArray) return type.GetElementType();
            // Any IEnumerable<T> counts, the type itself included; a Dictionary<string, int> gives
            // KeyValuePair<string, int>.
            Type enumerable = type.GetInterfaces().Concat(new[] { type }).FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return enumerable == null ? null : enumerable.GetGenericArguments()[0];
        }

        /// <summary>
        /// The data members by their wire names: [DataMember]s of a data contract, the fields of a
        /// [Serializable] class.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, MemberInfo>> Members(Type type)
        {
            // Whether the type is a data contract is decided by the most-derived type and applied
            // to all its bases.
            bool contract = type.IsDefined(typeof(DataContractAttribute), false);
            // DeclaredOnly with a walk up the base types reports each member once, from the type
            // that declares it.
            for (; type != null && type != typeof(object); type = type.BaseType)
                foreach (MemberInfo member in type.GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    DataMemberAttribute data = member.GetCustomAttribute<DataMemberAttribute>();
                    // For a [Serializable] type, every non-NonSerialized field counts, private
                    // ones included.
                    if (contract ? data != null : member is FieldInfo && !member.IsDefined(typeof(NonSerializedAttribute), false))
                        yield return new KeyValuePair<string, MemberInfo>(data != null && data.Name != null ? data.Name : member.Name, member);
                }
        }

        private static Type MemberType(MemberInfo member)
        {
            // DataMember can only be on fields and properties, so these two cases cover every
            // member Members returns.
            return member is FieldInfo ? ((FieldInfo)member).FieldType : ((PropertyInfo)member).PropertyType;
        }

        /// <summary>
        /// A value of the type with every data member set (one item in each list), a few levels deep;
        /// with <paramref name="nulls"/> the members of reference types are left null.
        /// </summary>
        private static object Fill(Type type, int depth, bool nulls)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            // Strings carry their depth, for example "s2" at the second level, so values from
            // different levels differ.
            if (type == typeof(string)) return "s" + depth;
            if (type == typeof(bool)) return true;
            if (type == typeof(DateTime)) return new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc);
            if (type == typeof(Guid)) return new Guid("00000000-0000-0000-0000-000000000007");
            if (type == typeof(byte[])) return new byte[] { 7 };
            if (type.IsEnum) return Enum.GetValues(type).Cast<object>().Last();
            // Gives 7 in the target type, for example (byte)7 or 7.0 for double.
            if (type.IsPrimitive || type == typeof(decimal)) return Convert.ChangeType(7, type);
            // Recursion stops below depth 3: objects are filled at depths 0 to 3, and deeper
            // reference members get null.
            if (depth > 3 || type.IsAbstract || type.IsInterface || type == typeof(object) || typeof(ISerializable).IsAssignableFrom(type)) return null;
            Type item = Item(type);
            if (type.IsArray)
            {
                // Arrays get one element.
                Array array = Array.CreateInstance(item, 1);
                array.SetValue(Fill(item, depth + 1, nulls), 0);
                return array;
            }
            // A parameterless constructor, even a private one, runs so that field initializers
            // apply; without one, the object is created uninitialized.
            object value = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null ? Activator.CreateInstance(type, true) : FormatterServices.GetUninitializedObject(type);
            if (item != null)
            {
                // A dictionary gets one key/value pair from the type's own two generic arguments
                // and a list gets one item; other collections stay empty.
                if (value is IDictionary)
                    ((IDictionary)value).Add(Fill(type.GetGenericArguments()[0], depth + 1, nulls), Fill(type.GetGenericArguments()[1], depth + 1, nulls));
                else if (value is IList) ((IList)value).Add(Fill(item, depth + 1, nulls));
                return value;
            }
            foreach (MemberInfo member in Members(type).Select(m => m.Value))
            {
                // The agent's optional members (its own, not the console's) are left empty.
                Type memberType = MemberType(member);
                // Value-type members are always filled; reference members are null when nulls is
                // set or when the member is OptionalField.
                object memberValue = (nulls || member.IsDefined(typeof(OptionalFieldAttribute), false)) && !memberType.IsValueType ? null : Fill(memberType, depth + 1, nulls);
                // Properties without a setter are left as constructed.
                if (member is FieldInfo) ((FieldInfo)member).SetValue(value, memberValue);
                else if (((PropertyInfo)member).CanWrite) ((PropertyInfo)member).SetValue(value, memberValue);
            }
            return value;
        }
    }
}
