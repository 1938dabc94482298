using UnityEngine;

/// <summary>
/// Plain data. Nothing here clamps these fields, so any ranges described below depend on the code
/// that reads them.
/// </summary>
[System.Serializable]
public class TrackSector
{
    //How far ahead should this sector start braking for the next sector
    public float lookAheadDistance = 0.01f;
    
    //The closer it is to 1 the more downforce we generate in this node.
    public float gripModifier = 0.5f;
    
    //How much acceleration the car loses on this sector
    //The closer it is to 1 the more we slow down in this node.
    public float decelerationModifier = 0.1f;
    
    //At what percentage of the node should we consider the vehicle going through
    //the next sector? If this value is small (0.25) then we will last only 0.25% of this sector, then switch
    //over to the next sector, then 0.75% of the next sector.
    public float percentageEndOfSector = 1.0f;
    
    //Editor support
    public Color color = Color.cyan;
}
