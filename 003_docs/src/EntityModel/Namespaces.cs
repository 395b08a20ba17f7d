// Sub-namespaces that the using lines of the product name and that hold no type of their own.
namespace LANDAVEL.Client.EntityModel.Constants { }
namespace LANDAVEL.Client.EntityModel.Cuts { }
namespace LANDAVEL.Client.EntityModel.Jobs { }
namespace LANDAVEL.Client.EntityModel.Materials { }
namespace LANDAVEL.Client.EntityModel.Utils { }
namespace LANDAVEL.Client.EntityModel.DataPolicy { }
namespace LANDAVEL.Client.EntityModel.Model.SchedulingUtilityModels { }
