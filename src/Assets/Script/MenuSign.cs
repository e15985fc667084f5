using UnityEngine;

// modes of LoadingUI.displyLoading used by the die menu
public class MenuSign
{
    public const int DIE_CONTINUE = 2;
    public const int DIE_RESTART = 2;
    public const int DIE_TO_OTHER = 3;
}
