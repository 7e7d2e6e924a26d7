/*
 * On hard skill, meaning any non-zero Skill preference as stored by MainMenu.OnBtnSkill, it hides
 * the map GUI, destroys the MiniMap, and switches off easy-mode helpers and highlights before
 * deactivating itself. Running in Awake puts this ahead of every Start in the scene.
 */
using UnityEngine;

public class HardSkill : MonoBehaviour
{
    public MiniMap miniMap;
    public GameObject mapGui;
    public GameObject[] easySkillHelpers;
    public Highlighting[]  easySkillHighlight;

    void Awake()
    {
        if (PlayerPrefs.GetInt("Skill", 0) != 0)
        {
            mapGui.SetActive(false);
            Destroy(miniMap);
            foreach (var obj in easySkillHelpers)
            {
                obj.SetActive(false);
            }
            foreach (var obj in easySkillHighlight)
            {
                obj.enabled = false;
            }
            this.gameObject.SetActive(false);
        }
    }

    void Start()
    {

    }

    void Update()
    {
    }
}
