/*
 * Populates the lobby with AI players around the human player and keeps each player's color and
 * hat index apart from the others. Start puts the human player first in allPlayers, spawns the
 * remaining AI at random points, and passes the full list to updateSortingLayer. The color and hat
 * lookups scan allPlayers for the lowest unused index, so every existing player must already be in
 * the list before a new one is assigned. SendPlayerDataToAll resizes the AI roster to match
 * GameState.playerDatas, then copies the first saved entry's color and hat onto the human player
 * and resolves a color clash.
 */
using System.Collections.Generic;
using UnityEngine;

public class LobbyController : BaseController
{
    public SharedData sharedData;
    public Player player;
    public Player_AI aiPrefab;
    public UpdateSortingLayer updateSortingLayer;
    [HideInInspector]
    public List<CPlayer> allPlayers = new List<CPlayer>();

    // Start is called before the first frame update
    void Start()
    {
        allPlayers.Add(player);
        int numPlayers = Constant.NumPlayers;
        float spawnRange = 2f;
        // Starts at 1 because the human player already fills one slot; with NumPlayers of 5 this
        // spawns 4 AI, each within 2 units of the world origin on both axes.
        for (int i = 1; i < numPlayers; i++)
        {
            float posX = Random.Range(-spawnRange, spawnRange);
            float posY = Random.Range(-spawnRange, spawnRange);
            AddPlayerAI(new Vector3(posX, posY));
        }
        updateSortingLayer.UpdateObjects(allPlayers);
    }

    void AddPlayerAI(Vector3 position)
    {
        GameObject playerObj = GameObject.Instantiate(aiPrefab.gameObject);
        Player_AI player_AI = playerObj.GetComponent<Player_AI>();
        player_AI.transform.position = position;
        // The new AI is already in allPlayers during the lookups below, so its prefab color and
        // hat values count as taken.
        allPlayers.Add(player_AI);
        player_AI.playerData.sharedData = this.sharedData;
        player_AI.playerData.playerColor = GetAvailableColor();
        player_AI.playerData.hatIndex = GetAvailableHat();

        player_AI.playerData.numCompletedTask = Constant.AveTasks;
        player_AI.lightOverlay = player.lightOverlay;
    }

    /// <summary>
    /// Returns the lowest material index that no player in allPlayers holds; with colors 0 and 2
    /// taken it returns 1. It falls back to 0 when every index is in use.
    /// </summary>
    int GetAvailableColor()
    {
        for (int i = 0; i < sharedData.materials.Count; i++)
        {
            if (allPlayers.FindIndex(x => x.playerData.playerColor == i) < 0) return i;
        }

        return 0;
    }

    public int GetAvailableHat()
    {
        for (int i = 0; i < sharedData.hats.Count; i++)
        {
            if (allPlayers.FindIndex(x => x.playerData.hatIndex == i) < 0) return i;
        }

        return 0;
    }

    /// <summary>
    /// Finds the first other player whose color matches the human player's and moves only that one
    /// to the lowest free color.
    /// </summary>
    public void OnPlayerColorChanged()
    {
        int index = allPlayers.FindIndex(x => x != player && x.playerData.playerColor == player.playerData.playerColor);
        if (index >= 0) allPlayers[index].playerData.playerColor = GetAvailableColor();
    }

    /// <summary>
    /// A positive delta spawns that many AI; zero or a negative delta removes that many from the
    /// end of allPlayers.
    /// </summary>
    public void OnNumPlayersChanged(int delta)
    {
        if (delta > 0)
        {
            List<int> availableColors = new List<int>();
            List<int> availableHats = new List<int>();
            for (int i = 0; i < delta; i++)
            {
                // Each lookup runs after the previous AI was added to allPlayers, so successive
                // new players get different indices.
                availableColors.Add(GetAvailableColor());
                availableHats.Add(GetAvailableHat());
                Debug.Log("AV");               

                GameObject playerObj = GameObject.Instantiate(aiPrefab.gameObject);
                Player_AI player_AI = playerObj.GetComponent<Player_AI>();
                allPlayers.Add(player_AI);
                player_AI.playerData.playerColor = availableColors[i];
                player_AI.playerData.hatIndex = availableHats[i];
                // These AI appear at the controller's own position rather than at a random point.
                player_AI.transform.position = transform.position;
                updateSortingLayer.AddObject(player_AI);
                player_AI.playerData.sharedData = this.sharedData;
                player_AI.playerData.numCompletedTask = Constant.AveTasks;
                player_AI.lightOverlay = player.lightOverlay;
            }

            // Reassigns the picked values in reverse: with delta 2, the first loop gave A color c0
            // and B color c1, and this loop gives B c0 and A c1.
            for (int i = 0; i < delta; i++)
            {
                allPlayers[allPlayers.Count - 1 - i].playerData.playerColor = availableColors[i];
                allPlayers[allPlayers.Count - 1 - i].playerData.hatIndex = availableHats[i];
            }
        }
        else
        {
            for (int i = 0; i < -delta; i++)
            {
                CPlayer last = allPlayers[allPlayers.Count - 1];
                allPlayers.RemoveAt(allPlayers.Count - 1);
                updateSortingLayer.RemoveObject(last);
                Destroy(last.gameObject);
            }
        }
    }

    public void SendPlayerDataToAll()
    {
        // Saved roster size minus the current count; 6 saved entries and 4 lobby players give a
        // delta of 2.
        OnNumPlayersChanged(GameState.playerDatas.Count - allPlayers.Count);
        player.playerData.playerColor = GameState.playerDatas[0].colorIndex;
        player.playerData.hatIndex = GameState.playerDatas[0].hatIndex;
        OnPlayerColorChanged();
    }

    public void OnStartClick()
    {
        UIController.OpenScene("GameScene");
    }
}
