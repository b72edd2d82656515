using com.dornetro.unityLibraries.LS;

/// <summary>
/// The big character's face; a textbig line names the face sprite, e.g. kyouka_hohoemi.
/// </summary>
public class FaceAnimation
{
	public static void change_face (string face)
	{
		GameScript.GO ["BigCharacter"].ChangeSprite (face);
	}
}
