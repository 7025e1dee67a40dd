/*
 * Saves the user to local files and loads it back with fallbacks. Each save advances
 * user.SaveCycle round-robin over DATA_FILES and writes to that slot. It periodically copies the
 * current slot to a backup file and writes a small credits/exp side file. Loading tries DATA_FILES
 * twice, in case a write was in progress, then the backup, and finally throws. Every successful
 * load runs MiniLoad, which can restore credits and exp from the side file within set limits. Save
 * failures are reported as stats events and are not rethrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Engine;
using Serialization;

public class LocalFilePersistence : IPersistence {
	/// <summary>
	/// One file per SaveCycle value.
	/// </summary>
	public static List<string> DATA_FILES = new List<string> {
		"User4.dat",
		"User5.dat",
		"User6.dat"
	};
	
	public static string BACKUP_DATA_FILE = "Backup.dat";
	public static string MINI_DATA_FILE = "Mini.dat";

	/// <summary>
	/// Counts saves since the last backup cycle ended; it drives the backup schedule.
	/// </summary>
	private int saveCount = 0;
	/// <summary>
	/// Caps Blob_Save_Failed events at three for the life of this instance.
	/// </summary>
	private int saveFailReports = 0;
	private int failCommits = 0;

	public void SaveUser(User user, Action onComplete) {
		if(user == null) {
			if(onComplete != null) {
				onComplete();
			}
			return;
		}
		user.PrepForSave();
		try {
			saveCount++;
			//Cycle the save slot
			user.SaveCycle = (user.SaveCycle + 1) % DATA_FILES.Count;
			UnitySerializer.SerializeToFile(user, GetSaveFile(user));
			//Backup User Data Every 100 Spins
			if (saveCount > 100) {
				if (BackupSave(user)) {
					saveCount = 0;
				}
				else if (saveCount > 150) {
					saveCount = 0;
				}

			}
			// Runs after every successful serialization, whether or not a backup happened. It is
			// skipped if serialization threw.
			MiniSave(user);


		} catch(Exception ex) {
			if (saveFailReports < 3) {
				saveFailReports++;
				StatsManager.Instance.QuickEvent("Blob_Save_Failed", true);
			}

		}
		// onComplete fires whether or not the save succeeded.
		if (onComplete != null) {
			onComplete();
		}
	}

	public void LoadUser(Action<User> onComplete) {
		User user = null;
		try {
			UnitySerializer.Verbose = true;
			user = UnitySerializer.DeserializeFromFiles<User>(DATA_FILES);
			MiniLoad(user);
			onComplete(user);
			return;
		} catch(Exception ex) {
			StatsManager.Instance.QuickEvent("Blob_Load_Failed", true);

		}
		//Double check incase a write was happing while we were accessing the file
		try {
			user = UnitySerializer.DeserializeFromFiles<User>(DATA_FILES);
			MiniLoad(user);
			onComplete(user);
			return;

		} catch (Exception ex) {
			StatsManager.Instance.QuickEvent("Blob_Load_Retry_Failed", true);

		}
		//Backup
		try {
			// The backup is used only if it deserializes to a non-null user. A null result falls
			// through to the throw without an event.
			user = UnitySerializer.DeserializeFromFile<User>(BACKUP_DATA_FILE);
			if (user != null) {
				StatsManager.Instance.QuickEvent("Blob_Load_Backup_Success", true);
				MiniLoad(user);
				onComplete(user);
				return;
			}
		} catch (Exception ex) {
			StatsManager.Instance.QuickEvent("Blob_Load_Backup_Failed", true);

		}
		
		
		// Reached only when every source failed; onComplete is not called.
		throw new Exception("User Load Failed");
	}
	
	private string GetSaveFile(User user) {
		if(user != null) {
			// SaveCycle is already advanced by SaveUser here, so this names the slot just written.
			return DATA_FILES[user.SaveCycle];
		}
		return DATA_FILES[0];
	}

	//Save credits and exp to prevent backup and load restore exploit
	private void MiniSave(User user) {
		if (user != null) {
			// Written as "credits,exp", e.g. "50000,1200"; MiniLoad accepts only exactly two
			// comma-separated parts.
			string save = user.Credits + "," + user.Exp;
			System.IO.File.WriteAllText(UnityEngine.Application.persistentDataPath + "/" + MINI_DATA_FILE, save);
		}
	}

	private bool BackupSave(User user) {
		string failType = string.Empty;
		try {
			
			//Make copy to Backup from current save
			string saveFile = GetSaveFile(user);
			// The slot just written is read back to confirm it deserializes before it is copied
			// over the backup.
			User check = UnitySerializer.DeserializeFromFile<User>(saveFile);
			if (check != null) {
				UnitySerializer.CopySerializedFile(saveFile, BACKUP_DATA_FILE);
				return true;
			}
			else {
				failType = "NullData";
				StatsManager.Instance.ForceUpload();
			}
		}
		catch (Exception ex) {
			failType = "Exception";
		}
		// Counts backup failures over the instance's life and is sent with each failure event.
		failCommits++;
		Dictionary<string, object> failParams = new Dictionary<string, object>();
		failParams.Add("count", failCommits.ToString());
		failParams.Add("failType", failType);
		StatsManager.Instance.LogEvent("Blob_Backup_Save_Failed", failParams);
		return false;
	}

	private void MiniLoad(User user) {

		try {
			if (user != null && File.Exists(UnityEngine.Application.persistentDataPath + "/" + MINI_DATA_FILE)) {
				string mini = File.ReadAllText(UnityEngine.Application.persistentDataPath + "/" + MINI_DATA_FILE);
				string[] miniSplit = mini.Split(',');
				if (miniSplit.Length == 2) {
					// Both values are parsed as integers and held as doubles. Any parse or file
					// error is swallowed by the catch below and leaves the user unchanged.
					double savedCredits = Convert.ToInt64(miniSplit[0]);
					double savedExp = Convert.ToInt64(miniSplit[1]);

					//credit out to threshold check
					if (savedExp > user.Exp && user.Level.LevelNum < GameConfig.Instance.HighestLevel().LevelNum) {
						Level nextLevel = GameConfig.Instance.Levels.Find(l => l.LevelNum == user.Level.LevelNum + 1);
						double levelRange = nextLevel.RequiredExp - user.Level.RequiredExp;
						double expDiff = savedExp - user.Exp;
						if (expDiff < levelRange) {

							double credDiff = savedCredits - user.Credits;
							//only if reasonable check
							if (credDiff < 1000000 && credDiff > 0) {
								user.Credits = savedCredits;
								user.Exp = savedExp;
								StatsManager.Instance.LogEvent("LoadFromMiniData", new Dictionary<string, object>() { { "CreditDelta", credDiff.ToString() } });

							}
						}
					}
				}
			}
		}
		catch (Exception ex) {
		}
	}

}
