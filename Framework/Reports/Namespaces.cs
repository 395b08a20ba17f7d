// Namespaces that the using lines of 005 name and that hold no type of their own (declared here, in the assembly
// that compiles 005, because an empty namespace is not carried across assemblies).
namespace LANDAVEL.Client.Reports.Views { }
namespace LANDAVEL.Client.Reports.View { }
namespace LANDAVEL.Client.Reports.Utility { }
namespace LANDAVEL.Client.Reports.Processes { }
namespace LANDAVEL.Client.Reports.Model.Graphs { }
namespace LANDAVEL.Client.Reports.Providers.KendoTables { }
namespace LANDAVEL.Client.Reports.Providers.Rendering { }
namespace LANDAVEL.Client.EntityModel.DataPolicy { }
namespace LANDAVEL.Client.EntityModel.Model.SchedulingUtilityModels { }
namespace LANDAVEL.Client.Framework.BusinessLayer { }
namespace TalneVan.Controls { }

namespace LANDAVEL.Reports.Controls
{
    /// <summary>The report tool's tree (FormReporting) is the IxvoTia tree view.</summary>
    public class LANDAVELTreeView : IxvoTia.Controls.LANDAVELTreeView
    {
    }
}
