using UnityEngine;

public class Choose : MonoBehaviour {
	/// <summary>
	/// Holds the first picture number of the chosen character; -1 means none chosen yet. Each
	/// character owns four numbers, e.g. 1 to 4.
	/// </summary>
	public static int chossss = -1;

	public void girl1()
	{
		// Values below 16 pick the female sounds and values of 16 or more pick the male ones.
		chossss = 1;
		Application.LoadLevel ("Play");
	}

	public void girl2()
	{
		chossss = 5;
		Application.LoadLevel ("Play");
	}

	public void girl3()
	{
		chossss = 9;
		Application.LoadLevel ("Play");
	}

	public void girl4()
	{
		chossss = 13;
		Application.LoadLevel ("Play");
	}

	public void boy1()
	{
		chossss = 17;
		Application.LoadLevel ("Play");
	}

	public void boy2()
	{
		chossss = 21;
		Application.LoadLevel ("Play");
	}

	public void boy3()
	{
		chossss = 25;
		Application.LoadLevel ("Play");
	}

	public void boy4()
	{
		chossss = 29;
		Application.LoadLevel ("Play");
	}
}
