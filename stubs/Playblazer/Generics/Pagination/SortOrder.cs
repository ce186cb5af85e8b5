// Stand-in for the Playblazer backend SDK (Playblazer.Generics.Pagination.SortOrder): the order of a paged listing.
namespace Playblazer.Generics.Pagination
{
	public enum SortOrder
	{
	}
}
