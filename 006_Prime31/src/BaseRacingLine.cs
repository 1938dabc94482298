// Stand-in for the racing package's BaseRacingLine (kept in the game assembly: it builds on the game's RacingLineNode and TrackSector).
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// A racing line: nodes along a spline with the track's widths, banking and speed limit, and one
/// track sector from each node to the next. Positions along it are fractions of the path, 0 to 1.
/// </summary>
public class BaseRacingLine : MonoBehaviour
{
    public bool closedPath = true;
    public List<RacingLineNode> nodes = new List<RacingLineNode>();
    public List<TrackSector> sectors = new List<TrackSector>();

    /// <summary>
    /// The spline's control points built from the node positions.
    /// </summary>
    public Vector3[] racingLinePositionControlPoints
    {
        get
        {
            Vector3[] positions = new Vector3[nodes.Count];
            for (int i = 0; i < positions.Length; i++)
            {
                positions[i] = nodes[i].position;
            }
            return Vector3Spline.instance.GenerateControlPoints(positions, closedPath);
        }
    }

    /// <summary>
    /// Reads {"closedPath":true, "nodes":[{"position":[x,y,z], "maxSpeed":80, ...}, ...],
    /// "sectors":[{"gripModifier":0.5, ...}, ...]} onto a new component of host. Nodes and sectors
    /// take the float fields of RacingLineNode and TrackSector; fields left out keep their defaults.
    /// </summary>
    public static BaseRacingLine FromJson(string json, GameObject host)
    {
        JsonData data = JsonMapper.ToObject(json);
        BaseRacingLine line = host.AddComponent<BaseRacingLine>();
        if (data.Keys.Contains("closedPath"))
            line.closedPath = (bool)data["closedPath"];
        for (int i = 0; data.Keys.Contains("nodes") && i < data["nodes"].Count; i++)
        {
            RacingLineNode node = new RacingLineNode();
            JsonData p = data["nodes"][i]["position"];
            node.position = new Vector3(Number(p[0]), Number(p[1]), Number(p[2]));
            Fill(node, data["nodes"][i]);
            line.nodes.Add(node);
        }
        for (int i = 0; data.Keys.Contains("sectors") && i < data["sectors"].Count; i++)
        {
            TrackSector sector = new TrackSector();
            Fill(sector, data["sectors"][i]);
            line.sectors.Add(sector);
        }
        return line;
    }

    private static float Number(JsonData value)
    {
        if (value.IsDouble)
            return (float)(double)value;
        return value.IsLong ? (long)value : (int)value;
    }

    private static void Fill(object target, JsonData values)
    {
        foreach (string key in values.Keys)
        {
            System.Reflection.FieldInfo field = target.GetType().GetField(key);
            if (field != null && field.FieldType == typeof(float))
                field.SetValue(target, Number(values[key]));
        }
    }

    /// <summary>
    /// The node at a fraction of the path (wrapped on a closed path, clamped on an open one):
    /// position and heading from the spline, the rest blended between the nodes on either side.
    /// </summary>
    public RacingLineNode GetNode(float percentage)
    {
        Vector3[] controlPoints = racingLinePositionControlPoints;
        float[] bankings = new float[nodes.Count];
        for (int i = 0; i < bankings.Length; i++)
        {
            bankings[i] = nodes[i].banking;
        }
        float[] bankingControlPoints = AngularInterpolation.instance.GenerateControlPoints(bankings, closedPath);
        int index;
        float u;
        Vector3Spline.Locate(controlPoints.Length, closedPath, percentage, out index, out u);
        RacingLineNode a = nodes[index];
        RacingLineNode b = nodes[(index + 1) % nodes.Count];
        RacingLineNode node = new RacingLineNode();
        node.position = Vector3Spline.instance.Interpolate(controlPoints, closedPath, percentage);
        node.rotation = Vector3Spline.instance.InterpolateRotation(controlPoints, bankingControlPoints, closedPath, percentage);
        node.banking = AngularInterpolation.instance.Interpolate(bankingControlPoints, closedPath, percentage);
        node.leftBorderDistance = Mathf.Lerp(a.leftBorderDistance, b.leftBorderDistance, u);
        node.rightBorderDistance = Mathf.Lerp(a.rightBorderDistance, b.rightBorderDistance, u);
        node.leftWallDistance = Mathf.Lerp(a.leftWallDistance, b.leftWallDistance, u);
        node.rightWallDistance = Mathf.Lerp(a.rightWallDistance, b.rightWallDistance, u);
        node.maxSpeed = Mathf.Lerp(a.maxSpeed, b.maxSpeed, u);
        return node;
    }

    /// <summary>
    /// Sector i runs from node i; past its percentageEndOfSector share of that span the next sector
    /// takes over. Without sectors, the defaults.
    /// </summary>
    public TrackSector GetTrackInformation(float percentage)
    {
        if (sectors.Count == 0)
            return new TrackSector();
        int index;
        float u;
        Vector3Spline.Locate(nodes.Count + (closedPath ? 3 : 2), closedPath, percentage, out index, out u);
        if (u > sectors[Mathf.Min(index, sectors.Count - 1)].percentageEndOfSector)
            index++;
        return sectors[closedPath ? index % nodes.Count % sectors.Count : Mathf.Min(index, sectors.Count - 1)];
    }

    /// <summary>
    /// The most demanding values met between two fractions of the path: least grip, most
    /// deceleration, longest look-ahead.
    /// </summary>
    public TrackSector GetTrackInformation(float from, float to)
    {
        TrackSector first = GetTrackInformation(from);
        TrackSector result = new TrackSector();
        result.lookAheadDistance = first.lookAheadDistance;
        result.gripModifier = first.gripModifier;
        result.decelerationModifier = first.decelerationModifier;
        result.percentageEndOfSector = first.percentageEndOfSector;
        int steps = Mathf.Max(1, (int)((to - from) * Mathf.Max(nodes.Count, 1) * 2));
        for (int i = 1; i <= steps; i++)
        {
            TrackSector sector = GetTrackInformation(Mathf.Lerp(from, to, (float)i / steps));
            result.lookAheadDistance = Mathf.Max(result.lookAheadDistance, sector.lookAheadDistance);
            result.gripModifier = Mathf.Min(result.gripModifier, sector.gripModifier);
            result.decelerationModifier = Mathf.Max(result.decelerationModifier, sector.decelerationModifier);
        }
        return result;
    }
}
