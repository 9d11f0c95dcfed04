/*
 * Gives each trench squad figure a random seated pose on start. animValueSet sets the
 * "SMAnimValue" blend parameter to one of eight evenly spaced values from 0 to 1 and may show a
 * book or tea cup. TrenchSMIdelAnimation then fires "Pose1" on each figure.
 */
using UnityEngine;

public class SMAnimCtrl : MonoBehaviour
{
	public Animator[] TrenchSquads;
	public GameObject[] SMBook;
	public GameObject[] SMTeaCup;

	// Use this for initialization
	void Start ()
	{
		TrenchSMIdelAnimation ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void animValueSet (int sqIndex)
	{
		// The integer range 0 to 8 yields 0 to 7; types 0 and 1 show a book, and types 5 to 7 show
		// a tea cup.
		switch (Random.Range (0, 8)) {
		case 0:
			TrenchSquads [sqIndex].SetFloat ("SMAnimValue", 0);
			SMBook [sqIndex].SetActive (true);
			break;
		case 1:
			TrenchSquads [sqIndex].SetFloat ("SMAnimValue", 0.142f);
			SMBook [sqIndex].SetActive (true);
			break;
		case 2:
			TrenchSquads [sqIndex].SetFloat ("SMAnimValue", 0.285f);
			break;
		case 3:
			TrenchSquads [sqIndex].SetFloat ("SMAnimValue", 0.428f);
			break;
		case 4:
			TrenchSquads [sqIndex].SetFloat ("SMAnimValue", 0.571f);
			break;
		case 5:
			TrenchSquads [sqIndex].SetFloat ("SMAnimValue", 0.714f);
			SMTeaCup [sqIndex].SetActive (true);
			break;
		case 6:
			TrenchSquads [sqIndex].SetFloat ("SMAnimValue", 0.857f);
			SMTeaCup [sqIndex].SetActive (true);
			break;
		case 7:
			TrenchSquads [sqIndex].SetFloat ("SMAnimValue", 1);
			SMTeaCup [sqIndex].SetActive (true);
			break;
		}
		// Slot 6 is always forced to the 0.714 tea cup pose; a book shown by the random case stays
		// active.
		if (sqIndex == 6) {
			TrenchSquads [sqIndex].SetFloat ("SMAnimValue", 0.714f);
			SMTeaCup [sqIndex].SetActive (true);
		}
	}
	void TrenchSMIdelAnimation ()
	{
		for (int a=0; a < TrenchSquads.Length; a++) {
			animValueSet (a);
			TrenchSquads [a].SetTrigger ("Pose1");
		}
	}
}
