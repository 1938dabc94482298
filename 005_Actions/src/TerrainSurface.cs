/*
 * Samples the active terrain's splatmap at a world position to get each layer's blend weight, then
 * returns the texture of the layer with the largest weight.
 */
using UnityEngine;

public class TerrainSurface {
    public static float[] GetTextureMix(Vector3 worldPos)
    {
        Terrain t = Terrain.activeTerrain;
        TerrainData tData = t.terrainData;

        Vector3 tPos = t.transform.position;

        // Maps the offset from the terrain origin to an alphamap cell: x 50 on a 100-wide terrain
        // with alphamap width 512 gives cell 256.
        int mapX = (int)(((worldPos.x - tPos.x) / tData.size.x) * tData.alphamapWidth);
        int mapZ = (int)(((worldPos.z - tPos.z) / tData.size.z) * tData.alphamapHeight);

        float[,,] splatmapData = tData.GetAlphamaps(mapX, mapZ, 1, 1);

        float[] cellMix = new float[splatmapData.GetUpperBound(2) + 1];
        for (int n = 0; n < cellMix.Length; ++n)
        {
            cellMix[n] = splatmapData[0, 0, n];
        }
        return cellMix;
    }

    public static Texture GetMainTexture(Vector3 worldPos)
    {
        float[] mix = GetTextureMix(worldPos);

        int maxIndex = 0;
        float maxMix = 0;
        for (int i = 0; i < mix.Length; ++i)
        {
            // The strict comparison keeps the first layer on ties. If every weight is zero, layer
            // 0 is returned.
            if (mix[i] > maxMix)
            {
                maxIndex = i;
                maxMix = mix[i];
            }
        }

        Terrain t = Terrain.activeTerrain;
        TerrainData tData = t.terrainData;
        return tData.splatPrototypes[maxIndex].texture;
    }
}
