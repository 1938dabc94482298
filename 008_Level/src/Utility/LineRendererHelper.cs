/*
 * Keeps a two-point line running from this object to CfgTargetTransform and stretches its texture
 * tiling with the distance. Start switches the line to local space, records the starting tiling,
 * and decides which axes scale. LateUpdate then moves the end point and sets the tiling each
 * frame.
 */
using UnityEngine;

namespace Level.Utility
{
    public class LineRendererHelper : MonoBehaviour
    {
        private bool _scaleX = true;
        private bool _scaleY = true;

        public LineRenderer CfgLineRenderer;
        public Vector2 CfgScaleDirection;
        public float CfgScaleFactor;
        public Transform CfgTargetTransform;

        private Vector2 _initialScaling;

        private void LateUpdate()
        {
            if (CfgLineRenderer == null || CfgTargetTransform == null)
            {
                return;
            }

            var relativePosition = transform.InverseTransformPoint(CfgTargetTransform.position);
            // The line uses local space, so the target is converted into this transform's
            // coordinates.
            CfgLineRenderer.SetPosition(1, relativePosition);

            var distanceBetweenPoints = Vector3.Distance(transform.position, CfgTargetTransform.position);
            var scaleFactor = Vector2.zero;

            if (_scaleX)
            {
                // An initial tiling of 1, a distance of 4 and a CfgScaleFactor of 0.5 give a
                // tiling of 2.
                scaleFactor.x = _initialScaling.x * distanceBetweenPoints * CfgScaleFactor;
            }
            else
            {
                scaleFactor.x = _initialScaling.x;
            }

            if (_scaleY)
            {
                scaleFactor.y = _initialScaling.y * distanceBetweenPoints * CfgScaleFactor;
            }
            else
            {
                scaleFactor.y = _initialScaling.y;
            }

            CfgLineRenderer.material.mainTextureScale = scaleFactor;
        }

        private void Start()
        {
            if (CfgLineRenderer == null)
            {
                Debug.LogError("Please assign a lineRenderer.");
                return;
            }

            CfgScaleDirection.Normalize();
            // Afterwards only whether a component is zero matters, so a CfgScaleFactor of 0 turns
            // off scaling on both axes.
            CfgScaleDirection *= CfgScaleFactor;

            if (CfgScaleDirection.x == 0)
            {
                _scaleX = false;
            }

            if (CfgScaleDirection.y == 0)
            {
                _scaleY = false;
            }

            _initialScaling.x = CfgLineRenderer.material.mainTextureScale.x;
            _initialScaling.y = CfgLineRenderer.material.mainTextureScale.y;
            
            CfgLineRenderer.SetVertexCount(2);
            CfgLineRenderer.SetPosition(0, Vector3.zero);
            CfgLineRenderer.SetPosition(1, Vector3.zero);

            CfgLineRenderer.useWorldSpace = false;
        }
    }
}
