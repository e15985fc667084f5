/*
 * Frees unused assets and forces collection on start, then shows loading with 100.
 */
using System;
using UnityEngine;

public class MiddleUI : MonoBehaviour
{
    public LoadingUI loadingUi;
    void Start()
    {
        Resources.UnloadUnusedAssets();
        GC.Collect();
        loadingUi.displyLoading(100);
    }
}
