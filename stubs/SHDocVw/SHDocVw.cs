// Stand-in for Internet Explorer's browser interop library (Interop.SHDocVw): the two command enums
// that the browser control's ExecWB takes, with the values of the real library.
namespace SHDocVw
{
	public enum OLECMDID
	{
		OLECMDID_PRINTPREVIEW = 7,
		OLECMDID_PAGESETUP = 8,
		OLECMDID_SPELL = 9
	}

	public enum OLECMDEXECOPT
	{
		OLECMDEXECOPT_DODEFAULT = 0
	}
}
