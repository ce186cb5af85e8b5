// Stand-in for the Playblazer backend SDK (Playblazer.ENVIRONMENT): which server PBManager's BASE_URL points at; the stand-in's store is local either way.
namespace Playblazer
{
	public enum ENVIRONMENT
	{
		SANDBOX
	}
}
