/*
 * Holds layer names as string constants so code refers to each by one spelling; a lookup by name
 * only finds a layer if the project defines one with exactly that text.
 */
using UnityEngine;

public class Layer
{
    public const string SKYBOX = "skyBox";
    public const string BIKER = "biker";
    public const string MOTOR = "motor";
    public const string TRIGGER = "sceneTrigger";
    public const string MOVE_OBJ = "moveObj";
    public const string ROTATE_BUCKET = "rotateBucket";
    public const string ROTATE_PLATE = "rotatePlate";
    public const string FIRE_BUCKET = "fireBucket";
    public const string ROLL_BUCKET = "rollBucket";
    public const string FIXED_PLATE = "fixedPlate";
}
