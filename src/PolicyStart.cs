/*
 * Runs the privacy-policy screen. It opens the policy page, shows a quit dialog on Escape, and on
 * OK hides the link and button, plays this object's sound, then loads the Start scene.
 */
using UnityEngine;
using System.Collections;

public class PolicyStart : MonoBehaviour {
    public GameObject linkRidirect;
    public GameObject ok;
    public GameObject bg;
	
	private AudioSource audioSource;
	
	private GameObject quit;
	public GameObject quitgame;
	
	private bool checkQuit;
	
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    public void OpenUrl()
    {
		Application.OpenURL("http://www.sample-studio.example/privacy/");
	}

    // Update is called once per frame
    void Update()
    {
		// checkQuit blocks repeated Escape presses until Resume clears it.
		if (Input.GetKeyDown (KeyCode.Escape) && !checkQuit) {
			quitgame.SetActive(true);
			checkQuit = true;
		}
	}

	public void Resume(){
		checkQuit = false;
		quitgame.SetActive(false);
	}

	public void QuitGame(){
		Application.Quit ();
	}
	

    /// <summary>
    /// The sequence takes about three seconds: one before the sound and two after it.
    /// </summary>
    public IEnumerator Ok()
    {
        linkRidirect.SetActive(false);
        ok.GetComponent<BoxCollider2D>().enabled = false;
        ok.GetComponent<SpriteRenderer>().enabled = false;

        yield return new WaitForSeconds(1);
       
		
		 audioSource.Play();
		 
		 yield return new WaitForSeconds(2);
			 Application.LoadLevel("Start");
        
    }
}
