/*
 * Declares an internal class with no members, visible only inside its assembly.
 */
namespace LANDAVEL.Client.EntityModel
{
    class CustomersCollectionInfo
    {
    }
}
