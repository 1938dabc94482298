using UnityEngine;

/// <summary>
/// Example to show reporter
/// </summary>
public class ReporterGUI : MonoBehaviour
{
    /// <summary>
    /// Expects a Reporter on this same GameObject; it is looked up once and cached.
    /// </summary>
    Reporter reporter;

    void Awake()
    {
        reporter = gameObject.GetComponent<Reporter>();
    }

    void OnGUI()
    {
        reporter.OnGUIDraw();
    }
}
