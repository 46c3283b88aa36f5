/*
 * Holds the player's choices as shared flag arrays and turns the terrain and universe choices into
 * music crossfades each frame. Instance is set in Awake so trigger scripts can write the arrays
 * from their Update and OnTriggerEnter calls. Each array has one slot per value of the matching
 * Event enum, indexed by casting the enum to int.
 */
using UnityEngine;

public class gameController : MonoBehaviour {
	public static gameController Instance;
	public bool[] ArrayEvent1 = new bool[3];
	public bool[] ArrayEvent2 = new bool[3];
	public bool[] ArrayEvent3 = new bool[3];
	public bool[] ArrayEvent4 = new bool[3];
	public GameObject musicCratere;
	public GameObject musicMontagne;
	public GameObject musicPlaine;
	public GameObject musicCratereFeu;
	public GameObject musicCratereGlace;
	public GameObject musicMontagneFeu;
	public GameObject musicMontagneGlace;
	public GameObject musicPlaineFeu;
	public GameObject musicPlaineGlace;


	void Awake(){
				Instance = this;
		}
	// Use this for initialization
	void Start () {
	
	
		}
	
	// Update is called once per frame
	void Update () {
		// The terrain and theme choices pick the track that fades in while the terrain's base
		// track fades out. Nature changes no music. Several set slots run several fades
		// in the same frame.
		if (Instance.ArrayEvent1 [(int)Event1.Mountain] == true) {
			if (Instance.ArrayEvent2 [(int)Event2.Fire] == true) {
				CrossFade (musicMontagneFeu, musicMontagne);
		
			}
			if (Instance.ArrayEvent2 [(int)Event2.Ice] == true) {
				CrossFade (musicMontagneGlace, musicMontagne);
			}   
			if (Instance.ArrayEvent2 [(int)Event2.Nature] == true) {
			}   
				
					}
		if (Instance.ArrayEvent1 [(int)Event1.Plain] == true) {
			if (Instance.ArrayEvent2 [(int)Event2.Fire] == true) {
				CrossFade (musicPlaineFeu, musicPlaine);
			}  
			if (Instance.ArrayEvent2 [(int)Event2.Ice] == true) {
				CrossFade (musicPlaineGlace, musicPlaine);
			}  
			if (Instance.ArrayEvent2 [(int)Event2.Nature] == true) {
			}  
			
						}
		if (Instance.ArrayEvent1 [(int)Event1.Hole] == true) {
			if (Instance.ArrayEvent2 [(int)Event2.Fire] == true) {
				CrossFade (musicCratereFeu, musicCratere);
				
			}
			if (Instance.ArrayEvent2 [(int)Event2.Ice] == true) {
				CrossFade (musicCratereGlace, musicCratere);
			} 
			if (Instance.ArrayEvent2 [(int)Event2.Nature] == true) {
			}  
			
						}
		
		}

		/// <summary>
		/// Mathf.Lerp with deltaTime as the factor closes that fraction of the gap each frame: at
		/// volume 0.5 and 0.02 seconds it becomes 0.51, so it eases toward 1. The outgoing object
		/// is destroyed once below 0.01; afterwards Unity's null check on OutSound skips the
		/// fade-out.
		/// </summary>
		void CrossFade (GameObject InSound, GameObject OutSound){
				InSound.audio.volume = Mathf.Lerp (InSound.audio.volume, 1, Time.deltaTime);
				if (OutSound){
						OutSound.audio.volume = Mathf.Lerp (OutSound.audio.volume, 0, Time.deltaTime);
						if (OutSound.audio.volume < 0.01f) {
								Destroy (OutSound);
						}
				}
		}
}
