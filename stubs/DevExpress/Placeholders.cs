// Stands in for DevExpress: namespaces that the code imports but takes no type from.
// Each holds one internal type so that the namespace exists in the assembly.
namespace DevExpress.Utils.Menu { internal static class NamespaceDoc { } }
namespace DevExpress.Utils.Win { internal static class NamespaceDoc { } }
namespace DevExpress.Utils.Localization { internal static class NamespaceDoc { } }
namespace DevExpress.Utils.Layout { internal static class NamespaceDoc { } }
namespace DevExpress.Utils.Extensions { internal static class NamespaceDoc { } }
namespace DevExpress.Data.Utils { internal static class NamespaceDoc { } }
namespace DevExpress.Data.Native { internal static class NamespaceDoc { } }
namespace DevExpress.Data.Filtering { internal static class NamespaceDoc { } }
namespace DevExpress.Accessibility { internal static class NamespaceDoc { } }
namespace DevExpress.BonusSkins { internal static class NamespaceDoc { } }
namespace DevExpress.XtraTreeList { internal static class NamespaceDoc { } }
namespace DevExpress.XtraTreeList.Nodes { internal static class NamespaceDoc { } }
namespace DevExpress.XtraNavBar { internal static class NamespaceDoc { } }
