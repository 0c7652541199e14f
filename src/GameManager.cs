/*
 * Holds audio and scene state in statics that other scripts use without a reference. Start copies
 * this instance's AudioSource and clip arrays into those statics. For that reason PauseSound,
 * PlaySound, PlayGood and PlayBad only work after an instance has started. LoadLevel stores the
 * target scene name and opens the "Loading" scene, whose script later reads nextLevelname.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static string myURL="market://search?q=pub:Sample+Studio";
		public AudioClip[] backMusic;
		public AudioClip[] Au_good;
		public AudioClip[] Au_bad;
		private static AudioSource myAu;
		/// <summary>
		/// LoadingScript loads this name after its countdown; when it is null, scene 0 is loaded
		/// instead.
		/// </summary>
		public static string nextLevelname ;
		private static GameObject _HomeDialog;
		private static GameObject _QuitDialog;
		public GameObject WinnerEffect;
		public GameObject QuitDialog;
		public static void LoadLevel(string nameLevel){
				nextLevelname = nameLevel;
				Application.LoadLevel ("Loading");
		}

		public  void changeBackGround (int ID)
		{
				// ID indexes backMusic directly, so it must be from 0 to backMusic.Length - 1.
				audio.clip = backMusic [ID];
				audio.Play ();
		}

		// Use this for initialization
		void Awake ()
		{

		}
	
		void Start ()
		{
				// These copies let the static methods reach this instance's AudioSource and clips.
				myAu = audio;
				Au_bad_temp = Au_bad;
				Au_good_temp = Au_good;
				MyAdsManager.HideBanner ();
				DialogManager.Instance.SetLabel("YES","CANCEL","NO");
		}

		void Update ()
		{

		}

		public static void PauseSound ()
		{
				myAu.Pause ();
		}

		public static void PlaySound ()
		{
				myAu.Play ();
		}
		private static AudioClip[] Au_good_temp;
		private static AudioClip[] Au_bad_temp;
		private static float soundLength;
		public static void PlayGood ()
		{
				// The integer form of Random.Range excludes its upper bound, so any index from 0
				// to Length - 1 can be chosen. An empty array leaves no valid index.
				var temp = Au_good_temp [UnityEngine.Random.Range (0, Au_good_temp.Length)];
				AudioSource.PlayClipAtPoint (temp,Vector3.zero);
				// Kept so getSoundLength reports the duration of whichever good or bad clip was
				// played last.
				soundLength = temp.length;
		}

		public static void PlayBad ()
		{
				var temp = Au_bad_temp [UnityEngine.Random.Range (0, Au_bad_temp.Length)];
				AudioSource.PlayClipAtPoint (temp,Vector3.zero);
				soundLength = temp.length;
		}

		public static float getSoundLength ()
		{
				return soundLength;
		}

		public static void showHomeDialog(){
				if (_HomeDialog == null) {
				}
		}

		public void  showQuitDialog(){
				QuitDialog.SetActive (true);
		}

		public static void ShowBanner(){
		}

		public static void HideBanner(){
		}

		public static void ShowInterStitial(){
		}

		void OnDestroy ()
		{
			
		}
}
