/*
 * Keeps one marker per expedition: Start registers the static instance, CreateExpedition and
 * DestroyExpedition add and remove markers, and Update moves each marker onto its expedition's map
 * tile, visible only while the map renders.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExpeditionTracer : MonoBehaviour
{
    private static ExpeditionTracer instance;
    public GameObject point;
    /// <summary>
    /// Keys are ordered by the default comparer; adding the same expedition twice throws.
    /// </summary>
    private SortedDictionary<Expedition, GameObject> points;

    public static ExpeditionTracer getInstance()
    {
        return instance;
    }
	// Use this for initialization
	public void Start()
	{
        instance = this;
        points = new SortedDictionary<Expedition, GameObject>();
	}
    public void CreateExpedition(Expedition expedition)
    {
        points.Add(expedition, Instantiate(point) as GameObject);
    }

    public void DestroyExpedition(Expedition expedition)
    {
        Destroy(points[expedition]);
        points.Remove(expedition);
    }

    public void Update()
    {
        foreach (var expedition in points.Keys)
        {
            // The position is truncated to grid indices, and z is forced to 0.
            Vector3 pos = Game.GetInstance().AccessMap().carte[(int)expedition.GetPosition().x, (int)expedition.GetPosition().y].transform.position;
            points[expedition].transform.position = new Vector3(pos.x, pos.y, 0);
            points[expedition].renderer.enabled = Game.GetInstance().AccessMap().IsActive();
        }
    }
}
