namespace Solberix.Components.Desktop.pinEdit
{
	/// <summary>
	/// What the control's Ftp property hands out, a new one on each access. The editor page does its
	/// own transfers and no caller asks anything of this object, so it holds no members.
	/// </summary>
	public class clsFTP
	{
		public clsFTP()
		{
		}
	}
}
