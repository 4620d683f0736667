/*
 * Defines the service jobs an order can carry and picks one for a new order. Init fills two static
 * lists: open-ended jobs with service character '0', and definite jobs whose character Service.Set
 * matches against each unit's service string. For each definite job Init stores, per car type, the
 * value GetUnitMaxLevel returns for its character, and Get(ECar) offers only jobs whose value the
 * player's level reaches and that no current offer uses. Get(string) restores a job from its saved
 * code.
 */
using UnityEngine;
using System.Collections.Generic;

public class ServiceData
{
    public ETranslate mTranslate;
    public string mCode;
    /// <summary>
    /// '0' marks an open-ended job; Service.Set then picks a group itself instead of matching
    /// units.
    /// </summary>
    public char mService = '0';
    /// <summary>
    /// When true, Service.Set marks every matching unit red instead of a random 4 to 9.
    /// </summary>
    public bool mAll;
    /// <summary>
    /// Per car type, the player level needed to be offered this job; open-ended jobs keep 0 here.
    /// </summary>
    public int[] mLevel = new int[(int)ECar.MAX];

    public ServiceData(ETranslate translate, string code, char service, bool all)
    {
        mTranslate = translate;
        mCode = code;
        mService = service;
        mAll = all;
    }

    public static List<ServiceData> mDefinite = new List<ServiceData>();
    public static List<ServiceData> mAny = new List<ServiceData>();
    /// <summary>
    /// Scratch list reused by Get(ECar).
    /// </summary>
    private static List<ServiceData> mList = new List<ServiceData>();

    /// <summary>
    /// Must run once, after the car data it reads exists; a second call appends duplicates. Codes
    /// must stay unique because Get(string) returns the first match.
    /// </summary>
    public static void Init()
    {
        mAny.Add(new ServiceData(ETranslate.ServiceInfo1, "A1", '0', false));
        mAny.Add(new ServiceData(ETranslate.ServiceInfo2, "A2", '0', false));
        mAny.Add(new ServiceData(ETranslate.ServiceInfo3, "A3", '0', false));
        mAny.Add(new ServiceData(ETranslate.ServiceInfo4, "A4", '0', false));
        mAny.Add(new ServiceData(ETranslate.ServiceInfo5, "A5", '0', false));
        mAny.Add(new ServiceData(ETranslate.ServiceInfo6, "A6", '0', false));
        mAny.Add(new ServiceData(ETranslate.ServiceInfo7, "A7", '0', false));
        mAny.Add(new ServiceData(ETranslate.ServiceInfo8, "A8", '0', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoEngine1A, "E1", 'A', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoEngine1B, "E2", 'A', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoEngine2A, "E3", 'B', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoEngine2B, "E4", 'B', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoEngine3A, "E5", 'C', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoEngine3B, "E6", 'C', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoEngine4A, "E7", 'D', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoEngine4B, "E8", 'D', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoEngine5A, "E9", 'E', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoEngine5B, "E10", 'E', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoEngine6A, "E11", 'T', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoEngine6B, "E12", 'T', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoWheel1A, "W1", 'F', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoWheel1B, "W2", 'F', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoWheel2A, "W3", 'G', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoWheel2B, "W4", 'G', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoWheel3A, "W5", 'H', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoWheel3B, "W6", 'H', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoWheel4A, "W7", 'I', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoWheel4B, "W8", 'I', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoWheel5A, "W9", 'J', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoWheel5B, "W10", 'J', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoWheel6A, "W11", 'K', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoWheel6B, "W12", 'K', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoWheel7A, "W13", 'L', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoWheel7B, "W14", 'L', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoWheel8A, "W15", 'M', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoWheel8B, "W16", 'M', false));
        // Only these two set mAll, so every unit with their character is marked red.
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoWheel9A, "W17", 'S', true));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoWheel9B, "W18", 'S', true));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoChassis1A, "C1", 'N', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoChassis1B, "C2", 'N', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoChassis2A, "C3", 'O', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoChassis2B, "C4", 'O', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoChassis3A, "C5", 'P', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoChassis3B, "C6", 'P', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoChassis4A, "C7", 'R', false));
        mDefinite.Add(new ServiceData(ETranslate.ServiceInfoChassis4B, "C8", 'R', false));
        // Every definite job has a non-'0' character, so each gets a level for all four car types.
        foreach (ServiceData data in mDefinite)
        {
            if (data.mService != '0')
            {
                data.mLevel[(int)ECar.TownCar] = TownCar.mData.GetUnitMaxLevel(data.mService);
                data.mLevel[(int)ECar.VanCar] = VanCar.mData.GetUnitMaxLevel(data.mService);
                data.mLevel[(int)ECar.FamilyCar] = FamilyCar.mData.GetUnitMaxLevel(data.mService);
                data.mLevel[(int)ECar.SportCar] = SportCar.mData.GetUnitMaxLevel(data.mService);
            }
        }
    }

    /// <summary>
    /// Candidates are all open-ended jobs plus definite jobs unlocked for this car at the player's
    /// level, minus those held by current offers. Example: with every candidate taken, it falls
    /// back to a random open-ended job even if an offer already uses it.
    /// </summary>
    public static ServiceData Get(ECar car)
    {
        mList.Clear();
        foreach (ServiceData item in mAny)
        {
            mList.Add(item);
        }
        foreach (ServiceData data in mDefinite)
        {
            if (data.mLevel[(int)car] <= Player.mLevel)
            {
                mList.Add(data);
            }
        }
        foreach (Service service in Service.mAvailable)
        {
            mList.Remove(service.mData);
        }
        return ((mList.Count != 0) ? mList[Random.Range(0, mList.Count)] : mAny[Random.Range(0, mAny.Count)]);
    }

    /// <summary>
    /// Returns null for an unknown code, and Service.LoadData stores that as it is.
    /// </summary>
    public static ServiceData Get(string code)
    {
        foreach (ServiceData data in mAny)
        {
            if (data.mCode == code)
            {
                return data;
            }
        }
        foreach (ServiceData data in mDefinite)
        {
            if (data.mCode == code)
            {
                return data;
            }
        }
        return null;
    }

    /// <summary>
    /// Draws only from open-ended jobs; SetTutorial uses it.
    /// </summary>
    public static ServiceData GetAny()
    {
        return mAny[Random.Range(0, mAny.Count)];
    }
}
