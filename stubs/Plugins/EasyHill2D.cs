// Stand-in for the EasyHill2D course asset: the manager of the hill course (its segments, culling
// range, bonus sections and the items on it) and the hill node. A node that comes as a
// blank placeholder is flat ground: a line at its y from p1 to p2 (the default length), tagged
// "EarthMapNode", so a car has a road to run on.
using System.Collections.Generic;
using UnityEngine;

public class EasyHill2DNode : MonoBehaviour
{
    /// <summary>
    /// Length of a flat placeholder node.
    /// </summary>
    public const float FlatLength = 1000f;

    /// <summary>
    /// Start and end of the hill, in the node's local space.
    /// </summary>
    public Vector3 p1 = Vector3.zero;
    public Vector3 p2 = new Vector3(FlatLength, 0f, 0f);

    private void Awake()
    {
        EdgeCollider2D ground = GetComponent<EdgeCollider2D>();
        if (ground == null)
        {
            ground = gameObject.AddComponent<EdgeCollider2D>();
        }
        if (ground.points == null || ground.points.Length < 2)
        {
            ground.points = new Vector2[] { new Vector2(p1.x, p1.y), new Vector2(p2.x, p2.y) };
        }
        gameObject.tag = "EarthMapNode";
    }
}

public class EasyHillManager
{
    private static EasyHillManager instance;

    public static EasyHillManager Instance()
    {
        if (instance == null)
        {
            instance = new EasyHillManager();
        }
        return instance;
    }

    /// <summary>
    /// The parent of the course's segments, the latest node and its ground.
    /// </summary>
    public Transform mainSegementList;
    public GameObject nowMapNodeGB;
    public GameObject nowEarthGB;

    /// <summary>
    /// The x range the course's segments cover.
    /// </summary>
    public float MaxX;
    public float Minx;

    /// <summary>
    /// Where the next bonus section begins for each car, and how many bonus sections were
    /// passed (the first section counts as one).
    /// </summary>
    public float nextMainCarNextBonusX;
    public float nextNpcCarNextBonusX;
    public int MainBonusNum;

    /// <summary>
    /// The medals and batteries on the active segments, for each car.
    /// </summary>
    public List<Transform> ItemMedalList = new List<Transform>();
    public List<Transform> ItemBatteryList = new List<Transform>();
    public List<Transform> ItemNpcMedalList = new List<Transform>();
    public List<Transform> ItemNpcBatteryList = new List<Transform>();

    /// <summary>
    /// Clears what the last race left.
    /// </summary>
    public void ResetEasyHillManager()
    {
        instance = new EasyHillManager();
    }

    public void InitCulling()
    {
        MaxX = Minx = 0f;
        MainBonusNum = 0;
        ItemMedalList.Clear();
        ItemBatteryList.Clear();
        ItemNpcMedalList.Clear();
        ItemNpcBatteryList.Clear();
    }

    /// <summary>
    /// Recomputes the covered range from the segments' grounds and hides segments that lie wholly
    /// behind minX (the rear car); nowEarthGB is the latest ground.
    /// </summary>
    public void getMaxAndMinXCullSegments(float minX)
    {
        if (mainSegementList == null)
        {
            return;
        }
        float max = float.MinValue;
        float min = float.MaxValue;
        for (int i = 0; i < mainSegementList.childCount; i++)
        {
            Transform segment = mainSegementList.GetChild(i);
            foreach (EasyHill2DNode node in segment.GetComponentsInChildren<EasyHill2DNode>())
            {
                float start = node.transform.position.x + node.p1.x;
                float end = node.transform.position.x + node.p2.x;
                if (end < minX - EasyHill2DNode.FlatLength)
                {
                    segment.gameObject.SetActive(false);
                    continue;
                }
                min = Mathf.Min(min, start);
                if (end > max)
                {
                    max = end;
                    nowEarthGB = node.gameObject;
                }
            }
        }
        if (max > float.MinValue)
        {
            MaxX = max;
            Minx = min;
        }
    }

    /// <summary>
    /// A bonus section starts at section (or, without one, at startX).
    /// </summary>
    public void setNextBounusSection(Transform section, float startX)
    {
        MainBonusNum++;
        nextMainCarNextBonusX = startX + EasyHill2DNode.FlatLength * 2f;
        nextNpcCarNextBonusX = nextMainCarNextBonusX;
    }

    /// <summary>
    /// The map and corner sections are not read back: these take the game's calls only.
    /// </summary>
    public void setNextMapSection(float startX)
    {
    }

    public void SetMainCornerMap(Transform section)
    {
    }

    public void SetNpcCornerMap(Transform section)
    {
    }

    /// <summary>
    /// Gathers the active medals ("ItemMedal") and batteries ("ItemBattery") on the segments,
    /// for the main car and, in an NPC race, for the NPC car too.
    /// </summary>
    public void GetItemListFromTag(Transform mainCar, Transform npcCar)
    {
        ItemMedalList.Clear();
        ItemBatteryList.Clear();
        if (mainSegementList != null)
        {
            foreach (Transform t in mainSegementList.GetComponentsInChildren<Transform>())
            {
                if (t.CompareTag("ItemMedal"))
                {
                    ItemMedalList.Add(t);
                }
                else if (t.CompareTag("ItemBattery"))
                {
                    ItemBatteryList.Add(t);
                }
            }
        }
        ItemNpcMedalList.Clear();
        ItemNpcBatteryList.Clear();
        if (npcCar != null)
        {
            ItemNpcMedalList.AddRange(ItemMedalList);
            ItemNpcBatteryList.AddRange(ItemBatteryList);
        }
    }
}
