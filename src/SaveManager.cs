/*
 * Saves and loads game state as a binary file under Application.persistentDataPath. A current save
 * in ARASave.dat holds a version number followed by a SaveData1 object. The older SaveARA.dat
 * holds a bare SaveData object with no version. LoadGame prefers the older file when it exists,
 * and SaveGame deletes it before writing, so the next save moves data to the versioned format.
 * Start must run before any save or load, since it sets both the version and the path.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class SaveManager : MonoBehaviour
{
	public static SaveManager singleton;

	private static int CurrentVersion;
   
	private static string SaveFilePath;

	public SaveManager()
	{
    }

	private void Start()
	{
		SaveManager.CurrentVersion = 1;
		SaveManager.SaveFilePath = Application.persistentDataPath + "/ARASave.dat";
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.T))
		{
			SaveManager.DeleteSavedGame();
		}
		if (Input.GetKeyDown(KeyCode.S))
		{
			SaveManager.SaveGame();
		}
		if (Input.GetKeyDown(KeyCode.L))
		{
			SaveManager.LoadGame();
		}
		if (Input.GetKeyDown(KeyCode.I))
		{
			UnityEngine.Debug.Log(Application.persistentDataPath);
		}
	}

	public static void SaveGame()
	{
		if (File.Exists(Application.persistentDataPath + "/SaveARA.dat"))
		{
			File.Delete(Application.persistentDataPath + "/SaveARA.dat");
		}
		BinaryFormatter binaryFormatter = new BinaryFormatter();
		MemoryStream memoryStream = new MemoryStream();
		// The version is written first so LoadGame can read it before choosing which type to
		// deserialize; for any version other than 1, only this number reaches the file.
		binaryFormatter.Serialize(memoryStream, SaveManager.CurrentVersion);
		int currentVersion = SaveManager.CurrentVersion;
		if (currentVersion == 1)
		{
			SaveData1 saveData = new SaveData1();
			saveData.Save();
			try
			{
				binaryFormatter.Serialize(memoryStream, saveData);
			}
			catch (SerializationException ex)
			{
				UnityEngine.Debug.Log("Failed to serialize. Reason " + ex.Message);
				// Returning here leaves ARASave.dat as it was, since nothing has been written to
				// it yet.
				return;
			}
		}
		// Passing false overwrites the file, so it holds only this save.
		StreamWriter streamWriter = new StreamWriter(SaveManager.SaveFilePath, false);
		memoryStream.WriteTo(streamWriter.BaseStream);
		streamWriter.Flush();
		streamWriter.Close();
	}

	public static void LoadGame()
	{
		if (File.Exists(Application.persistentDataPath + "/SaveARA.dat"))
		{
			SaveManager.InitValues();
			BinaryFormatter binaryFormatter = new BinaryFormatter();
			FileStream fileStream = File.Open(Application.persistentDataPath + "/SaveARA.dat", FileMode.Open);
			SaveData saveData = (SaveData)binaryFormatter.Deserialize(fileStream);
			fileStream.Close();
			saveData.Load();
			UIData.anchorMoneyPanelCoinCoinLabel.text = GV._coins.ToString();
			UIData.anchorMoneyPanelGemGemLabel.text = GV._gems.ToString();
			UIData.characterPanel.GetComponent<CharacterShopMenu>().CheckAndAssignNewRunPlayer(MCS._actChar._characterName);
		}
		else if (File.Exists(SaveManager.SaveFilePath))
		{
			BinaryFormatter binaryFormatter2 = new BinaryFormatter();
			StreamReader streamReader = new StreamReader(SaveManager.SaveFilePath);
			int num = (int)binaryFormatter2.Deserialize(streamReader.BaseStream);
			// A different version resets values through InitValues, and since only version 1 is
			// read further, any other version keeps those defaults.
			if (num != SaveManager.CurrentVersion)
			{
				SaveManager.InitValues();
			}
			bool flag = false;
			if (num == 1)
			{
				try
				{
					SaveData1 saveData2 = (SaveData1)binaryFormatter2.Deserialize(streamReader.BaseStream);
					saveData2.Load();
					UIData.anchorMoneyPanelCoinCoinLabel.text = GV._coins.ToString();
					UIData.anchorMoneyPanelGemGemLabel.text = GV._gems.ToString();
					// Falls back to the first character entry when the save has no active
					// character.
					UIData.characterPanel.GetComponent<CharacterShopMenu>().CheckAndAssignNewRunPlayer((MCS._actChar ?? MCS._charactersData[0])._characterName);
                }
				catch (SerializationException ex)
				{
					flag = true;
					UnityEngine.Debug.Log("Failed to deserialize. Reason: " + ex.Message);
				}
			}
			streamReader.Close();
			// A file that fails to deserialize is deleted and values are reset, so the next load
			// does not hit it again.
			if (flag)
			{
				File.Delete(SaveManager.SaveFilePath);
				SaveManager.InitValues();
			}
		}
		else
		{
			SaveManager.InitValues();
		}
	}

	private static void InitValues()
	{
		int currentVersion = SaveManager.CurrentVersion;
		if (currentVersion == 1)
		{
			SaveData1 saveData = new SaveData1();
			saveData.Init();
		}
	}

	public static void DeleteSavedGame()
	{
		// Only one file is removed per call, so when both exist, ARASave.dat remains until the
		// next call.
		if (File.Exists(Application.persistentDataPath + "/SaveARA.dat"))
		{
			File.Delete(Application.persistentDataPath + "/SaveARA.dat");
		}
		else if (File.Exists(Application.persistentDataPath + "/ARASave.dat"))
		{
			File.Delete(Application.persistentDataPath + "/ARASave.dat");
		}
	}
}
