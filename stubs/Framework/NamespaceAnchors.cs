// Stand-in for the program's framework: namespaces that the module imports and that hold no stand-in type of their own.
namespace Quest.Tuning.Common.Business.ConnectionProfile { internal static class NamespaceAnchor { } }
namespace Quest.Tuning.Common.Business.DBAccess { internal static class NamespaceAnchor { } }
namespace Quest.Tuning.Common.Business.DataSource { internal static class NamespaceAnchor { } }
namespace Quest.Tuning.Common.Business.InstanceProfile { internal static class NamespaceAnchor { } }
namespace Quest.Tuning.Common.Foundation.Constants { internal static class NamespaceAnchor { } }
namespace Quest.Tuning.Common.Foundation.Delegate { internal static class NamespaceAnchor { } }
namespace Quest.Tuning.Common.Preferences { internal static class NamespaceAnchor { } }
namespace Quest.Tuning.Common.Properties { internal static class NamespaceAnchor { } }
namespace Quest.Tuning.Common.TypeExtension { internal static class NamespaceAnchor { } }
namespace Quest.Tuning.Oracle.Common.LookAndFeel { internal static class NamespaceAnchor { } }
namespace Quest.Tuning.Oracle.SqlInspector { internal static class NamespaceAnchor { } }
namespace Quest.Tuning.Preferences.Oracle.SqlInspector { internal static class NamespaceAnchor { } }
