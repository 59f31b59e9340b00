/*
 * Builds the human player object, wiring its body, sound clips and light overlay, and the AI
 * player prefab that the game and lobby scenes use.
 */
using Pathfinding;
using UnityEngine;

public static class Players
{
    public static Player PlayerObject(GameObject parent)
    {
        var p = Build.Object("Player", parent, typeof(Rigidbody2D), typeof(PlayerAnimation)).AddComponent<Player>();
        p.rb = p.GetComponent<Rigidbody2D>();
        p.walkClip = Resources.Load<AudioClip>("SFXs/sfx_walk");
        p.killClip = Resources.Load<AudioClip>("SFXs/sfx_kill");
        p.lightOverlay = Build.Object("LightOverlay", p.gameObject).transform;
        return p;
    }

    public static Player_AI AiPrefab()
    {
        var go = Build.Object("Player_AI", null, typeof(CircleCollider2D), typeof(PlayerAnimation), typeof(DangerousAI));
        var ai = go.AddComponent<Player_AI>();
        ai.seeker = go.AddComponent<Seeker>();
        // The object is registered as a prefab, and the component on it is returned.
        Build.Prefab(go);
        return ai;
    }
}
