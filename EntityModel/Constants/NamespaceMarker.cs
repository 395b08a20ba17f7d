// The sub-namespace that the client's using line names and that holds no type of its own.
// An empty namespace does not reach other assemblies: Constants holds a type for that.
namespace LANDAVEL.Client.EntityModel.Constants { internal static class NamespaceMarker { } }
