/*
 * Handles a target the shark kills by touching it. On a Player trigger, while time remains and
 * health is above zero, it plays a scream chosen by its tag and a blood splash, shows +100, and
 * plays the blood effect that fits the camera angle. It destroys itself 0.1 s later, which is when
 * the score and kill count go up.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public ParticleSystem EnemyBlood1;
    public ParticleSystem EnemyBlood2;
    private GUIText ScorePop;

    // Use this for initialization
    void Start ()
    {
        // The particle and popup lookups happen 1 s after Start, or at a contact that comes
        // first.
        Invoke("LoadBlood", 1f);
    }

    public void LoadBlood()
    {
        EnemyBlood1 = GameObject.Find("BloodParticle").GetComponent<ParticleSystem>();
        EnemyBlood2 = GameObject.Find("2ndCamBlood").GetComponent<ParticleSystem>();
        ScorePop = GameObject.Find("ScorePop").GetComponent<GUIText>();
    }

    // Update is called once per frame
    void Update ()
    {
        if (transform.rotation.z >= 20f)
            transform.localRotation = Quaternion.identity;
    }

    void OnTriggerEnter(Collider ColObj)
    {
        // No kill once guiTime is 0 or the shark has no health left.
        if(ColObj.gameObject.tag == "Player" && TimeManager.guiTime !=0 && Controller.Health > 0)
        {
            if (ScorePop == null)
                LoadBlood();
            if(gameObject.tag == "EnemyMale")
            {
                AudioSource.PlayClipAtPoint(Resources.Load("GuyScream") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
                AudioSource.PlayClipAtPoint(Resources.Load("BLOOD SPLASH") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
                ScorePop.text = "+100";
            }
            else if(gameObject.tag == "EnemyFeMale")
            {
                AudioSource.PlayClipAtPoint(Resources.Load("GirlScream") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
                AudioSource.PlayClipAtPoint(Resources.Load("BLOOD SPLASH") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
                ScorePop.text = "+100";
            }
            Invoke("DestroyMe", 0.1f);
            // Camera angles 1 and 3 use BloodParticle; any other angle uses 2ndCamBlood.
            if (StaticVariables._selectedCamAngle == 1 || StaticVariables._selectedCamAngle == 3)
                EnemyBlood1.Play();
            else
                EnemyBlood2.Play();
        }
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, so the score and kill count below still
    /// update.
    /// </summary>
    void DestroyMe()
    {
        Destroy(gameObject);
        PlayerPrefs.SetInt("LevelScore", PlayerPrefs.GetInt("LevelScore") + 100);
        GameManager.TargetsFinished++;
    }
}
