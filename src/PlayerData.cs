/*
 * Saves the best score, total play time and three counters from GameManager to player_Info.data
 * under persistentDataPath, and loads them back. The file starts with an int marker of 2.
 * Load_Data applies the values only when the marker matches and all five fields can be read.
 */
using UnityEngine;
using System.IO;

[System.Serializable]
public class PlayerData {

	public static bool Save_Data ()
	{
		// File.Create truncates an existing file, so each save replaces the previous one.
		FileStream file = File.Create (Application.persistentDataPath + "/player_Info.data");
		Data data = new Data();
		data.score = GameManager.bestScore;
		data.totalTimePlayed = GameManager.totalTimePlayed;
		data.numberOfGames = GameManager.numberOfGames;
		data.numberOfPills = GameManager.numberOfPills;
		data.numberOfObstacles = GameManager.numberOfObstacles;
		BinaryWriter writer = new BinaryWriter(file);
		// The literal 2 is written as a 4-byte int. Two floats and three ints follow, 24 bytes in
		// all, in the order Load_Data reads them.
		writer.Write(2);
		writer.Write(data.score);
		writer.Write(data.totalTimePlayed);
		writer.Write(data.numberOfGames);
		writer.Write(data.numberOfPills);
		writer.Write(data.numberOfObstacles);
		writer.Flush();
        file.Close();
        return true;
	}

	public static void Load_Data()
	{
		
		if (File.Exists (Application.persistentDataPath + "/player_Info.data"))
		{
			FileStream file = File.Open(Application.persistentDataPath + "/player_Info.data", FileMode.Open);
			Data data = new Data();
			try
			{
				BinaryReader reader = new BinaryReader(file);
				if (reader.ReadInt32() != 2)
				{
					file.Close();
					return;
				}
				data.score = reader.ReadSingle();
				data.totalTimePlayed = reader.ReadSingle();
				data.numberOfGames = reader.ReadInt32();
				data.numberOfPills = reader.ReadInt32();
				data.numberOfObstacles = reader.ReadInt32();
			}
			catch (EndOfStreamException)
			{
				file.Close();
				return;
			}
			// Assignment happens only after every read succeeds, so a wrong marker or a truncated
			// file leaves GameManager unchanged.
			GameManager.bestScore = data.score;
			GameManager.totalTimePlayed = data.totalTimePlayed;
			GameManager.numberOfGames = data.numberOfGames;
			GameManager.numberOfPills = data.numberOfPills;
			GameManager.numberOfObstacles = data.numberOfObstacles;
			file.Close();
		}

		
		
	}
}

[System.Serializable]
public class Data
{
	public float score;
	public float totalTimePlayed;
	public int numberOfGames;
	public int numberOfPills;
	public int numberOfObstacles;
}
