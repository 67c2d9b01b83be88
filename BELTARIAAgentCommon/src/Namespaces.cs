// Namespaces that files import but from which they use no type.
namespace BELTARIA.Agent.Common.Constants { }
namespace BELTARIA.Agent.Common.Utilities.Inheritance { }
namespace BELTARIA.Agent.Common.Runtime.Environment { }
namespace BELTARIA.Agent.Common.Utilities.Security.Asymmetric { }
