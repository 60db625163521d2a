namespace FaceProfiler
{
	/// <summary>
	/// Plain image button: the checked image button that is never checked, so Image always shows.
	/// </summary>
	public class fcImageButton : fcCheckedImageButton
	{
	}
}
