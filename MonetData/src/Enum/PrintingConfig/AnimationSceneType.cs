/*
 * Eight animation scenes numbered from 1, each pairing top or front, up or down, first or back.
 */
namespace MonetData.Enum.PrintingConfig
{
    public enum AnimationSceneType
    {
        SCENE_TOP_UP_FIRST = 1,
        SCENE_TOP_UP_BACK = 2,
        SCENE_TOP_DOWN_FIRST = 3,
        SCENE_TOP_DOWN_BACK = 4,
        SCENE_FRONT_DOWN_FIRST = 5,
        SCENE_FRONT_DOWN_BACK = 6,
        SCENE_FRONT_UP_FIRST = 7,
        SCENE_FRONT_UP_BACK = 8
    }
}
