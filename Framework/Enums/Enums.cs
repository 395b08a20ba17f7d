// FormGlobalSettings (004) imports this namespace of the shared library's enums; none of the enums it calls lives here
// (they are in LANDAVEL.Client.EntityModel.Enum, LANDAVEL.Client.Config and Microsoft.Win32.TaskScheduler).
namespace LANDAVEL.Client.Framework.Enums
{
}
