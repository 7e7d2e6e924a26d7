/*
 * Shows the new-mission text once when the player enters this trigger, then plays the sibling
 * AudioSource and removes this component; when the sibling SavePont's id is 9, the component
 * removes itself after two seconds without showing anything.
 */
using UnityEngine;

public class NewMission : MonoBehaviour
{

    public string textForNewMission;
    private AudioSource source;
    private SavePont sp;
    private float timer;
    // Use this for initialization
    public void Awake()
    {
        source = gameObject.GetComponent<AudioSource>();
        sp = gameObject.GetComponent<SavePont>();
    }
    
    // Update is called once per frame
    void Update()
    {
        if (sp.id == 9)
        {
            timer += Time.deltaTime;
            if (timer >= 2f)
            {
                Destroy(this);
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            EventManager.instance.message.MessageAnimation(textForNewMission);
            EventManager.instance.EnemyTextDown();
            source.Play();
            // Destroying only this component keeps the GameObject and its AudioSource alive, so
            // the sound finishes while the message cannot trigger again.
            Destroy(this);
        }
    }
}
