/*
 * Shows an enemy on the minimap: shortly after being enabled it finds the scene's MiniMap, removes
 * itself if there is none, and otherwise spawns a far icon and a near icon. Each frame Update
 * shows only one of them: the near icon above the enemy when it is within 46 units of the main
 * character, otherwise the far icon on a 46-unit ring around the player marker, pointing at the
 * enemy. OnDead destroys both icons.
 */
using UnityEngine;
using System.Collections;

public class EnemyIcon : MonoBehaviour
{
    public GameObject iconPrefabFar;
    public GameObject iconPrefabNear;

    private Transform m_transform;
    private Transform m_transformIndicatorFar;
    private Transform m_transformIndicatorNear;
    private MiniMap miniMap;
    private GameObject indicatorFar;
    private GameObject indicatorNear;

    void OnEnable()
    {
        StartCoroutine(FindMiniMap());
        m_transform = transform;
    }

    IEnumerator FindMiniMap()
    {
        yield return new WaitForSeconds(0.9f);
        try
        {
            miniMap = FindObjectOfType<MiniMap>();
        }
        catch { }

        if (miniMap)
        {
            StartCoroutine("ShowIcon");
        }
        else
        {
            Destroy(this);
        }
    }

    IEnumerator ShowIcon()
    {
        yield return new WaitForSeconds(0.1f);

        indicatorFar = Instantiate(iconPrefabFar, Vector3.zero, Quaternion.identity);
        indicatorNear = Instantiate(iconPrefabNear, Vector3.zero, Quaternion.identity);

        m_transformIndicatorFar = indicatorFar.transform;
        m_transformIndicatorNear = indicatorNear.transform;
    }

    void OnDead()
    {
        Destroy(indicatorFar);
        Destroy(indicatorNear);
    }

    void Update()
    {
        if (!miniMap)
            return;

        // Both icons exist only once ShowIcon has run, and stop counting as present after OnDead
        // destroys them.
        if (!indicatorFar || !indicatorNear)
            return;

        var range = 46f;
        // Squared distance is compared with 46 * 46 = 2116, so an enemy 40 units away (1600) gets
        // the near icon and one 50 units away (2500) gets the far icon.
        if ((m_transform.position - miniMap.mainCharacter.position).sqrMagnitude < range*range)
        {
            m_transformIndicatorFar.gameObject.SetActive(false);
            m_transformIndicatorNear.gameObject.SetActive(true);
            m_transformIndicatorNear.position = new Vector3(m_transform.position.x, 250, m_transform.position.z);
            m_transformIndicatorNear.rotation = Quaternion.Euler(90, m_transformIndicatorNear.eulerAngles.y, m_transformIndicatorNear.eulerAngles.z);
        }
        else
        {
            m_transformIndicatorFar.gameObject.SetActive(true);
            m_transformIndicatorNear.gameObject.SetActive(false);
            // This branch runs only at 46 units or more, so dir is never zero; an enemy 100 units
            // due east puts the far icon 46 units east of the player marker.
            Vector3 dir = (m_transform.position - miniMap.mainCharacter.position).normalized;
            Vector3 p = miniMap.playerIndicatorTransform.position + range * dir;
            p.y = miniMap.playerIndicatorTransform.position.y;

            m_transformIndicatorFar.position = p;
            m_transformIndicatorFar.LookAt(miniMap.playerIndicatorTransform);
        }
    }
}
