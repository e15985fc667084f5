using UnityEngine;

// placement ids of Platform.showFreatureView (1 mission preview, 2 pause/result/die)
public class FreaTureViewSign
{
    public const int DIECLICKUI = 2;
}
