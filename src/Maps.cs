using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The missions, from map 0 up with no top. The player stands at a corner of the field (the
/// ground is at y 0) facing its middle; the waves come 18 to 22 units ahead, which InitSprite
/// spreads by up to 3 units. Each mission has one more wave every two maps, the stronger kind (2)
/// from map 2 and the boss (3) closing every mission from map 4.
/// </summary>
public class Maps
{
    public static MapModel getMap(int map)
    {
        MapModel model = new MapModel();
        model.mRot = new Vector3(0, 90 * (map % 4), 0);
        model.mPos = Quaternion.Euler(model.mRot) * new Vector3(0, 0, -20);
        model.mEnemies = new List<GroupEnemyModel>();
        int waves = 3 + map / 2;
        for (int i = 0; i < waves; i++)
        {
            GroupEnemyModel group = new GroupEnemyModel();
            group.mTime = i == 0 ? 0 : 10;
            group.mSize = 3 + map / 4;
            group.mLevel = (i == waves - 1 && map >= 4) ? 3 : (i % 2 == 1 && map >= 2) ? 2 : 1;
            group.mPos = model.mPos + Quaternion.Euler(model.mRot) * new Vector3(0, 0, 18 + 2 * (i % 3));
            model.mEnemies.Add(group);
        }
        return model;
    }
}

public class MapModel
{
    /// <summary>Where the player stands (on the ground) and faces.</summary>
    public Vector3 mPos;
    public Vector3 mRot;
    public List<GroupEnemyModel> mEnemies;
}

/// <summary>A wave: mSize zombies of kind mLevel near mPos, mTime seconds after the last wave.</summary>
public class GroupEnemyModel
{
    public float mTime;
    public int mSize;
    public int mLevel;
    public Vector3 mPos;
}
