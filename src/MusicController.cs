/*
 * Keeps one music switch across scenes: the first instance survives loads and later copies destroy
 * themselves. A tap flips musicOn, shows xObj while muted, and plays or stops the AudioSource on
 * the main camera. After each scene load, a muted state is applied again to whatever Camera.main
 * is then.
 */
using UnityEngine;

public class MusicController : MonoBehaviour 
{
	public static MusicController musicToggle;
	private bool musicOn = true;

	public GameObject xObj;

	private void Awake ()
	{
		// The static holds the surviving instance, so copies placed in later scenes remove
		// themselves here.
		if (musicToggle == null){
			DontDestroyOnLoad(gameObject);
			musicToggle = this;
			xObj.gameObject.SetActive(false);
		}
		else {
			Destroy(gameObject);
		}
	}

	void OnLevelWasLoaded ()
	{
		if (!musicOn) {
			Camera.main.GetComponent<AudioSource>().Stop();
		}
	}

	void Start()
	{
		transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.985f, 0.06f, 5f));
	}

	public void SetEnabled()
	{
		GetComponent<CircleCollider2D>().enabled = true;
	}
	
	public void SetDisabled()
	{
		GetComponent<CircleCollider2D>().enabled = false;
	}

	public void ForceReinitialize ()
	{
		Destroy (gameObject);
	}
	
	private void OnMouseDown ()
	{
			musicOn = !musicOn;
		xObj.gameObject.SetActive (!musicOn);
		if (musicOn) {
			Camera.main.GetComponent<AudioSource>().Play();
				} else {
			Camera.main.GetComponent<AudioSource>().Stop();
		}
	}

	private void OnEnable ()
	{
		InfoButton.OnPushed += ForceReinitialize;
		ReportCard.OnShowing += SetDisabled;
		ReportCard.OnDone += SetEnabled;
		InfoReport.OnShowing += SetDisabled;
		InfoReport.OnDone += SetEnabled;
	}

	private void OnDisable ()
	{
		InfoButton.OnPushed -= ForceReinitialize;
		ReportCard.OnShowing -= SetDisabled;
		ReportCard.OnDone -= SetEnabled;
		InfoReport.OnShowing -= SetDisabled;
		InfoReport.OnDone -= SetEnabled;
	}
}
