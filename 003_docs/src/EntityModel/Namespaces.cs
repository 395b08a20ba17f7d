// Sub-namespaces that the using lines of the product name and that hold no type of their own.
// An empty namespace does not reach other assemblies: Constants (used by the client) holds a type for that.
namespace LANDAVEL.Client.EntityModel.Constants { internal static class NamespaceMarker { } }
namespace LANDAVEL.Client.EntityModel.Cuts { }
namespace LANDAVEL.Client.EntityModel.Jobs { }
namespace LANDAVEL.Client.EntityModel.Materials { }
namespace LANDAVEL.Client.EntityModel.Utils { }
namespace LANDAVEL.Client.EntityModel.DataPolicy { }
namespace LANDAVEL.Client.EntityModel.Model.SchedulingUtilityModels { }
