/*
 * Carries forty optional fields in one Thrift struct: six I32 gem figures, five lookup maps, a
 * string, profile counters, a nested UserStatus, I32 lists, two more maps, a Title list, a nested
 * Mission and trailing counters and flags. Every setter flags its field. Write emits the flagged
 * fields in id order 1 to 40 and then a stop marker, and reference-typed fields must also be
 * non-null to be sent. Read takes fields in any order and builds each list or map in a local,
 * assigning it through the setter only once it is complete. Nested structs are handed to their own
 * Read and Write.
 */
using System;
using System.Collections.Generic;
using com.lantevan.mission;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.userinfo
{
  /// <summary>
  /// The user's whole game data and the server's price settings. Guns come as parallel lists.
  /// </summary>
  [Serializable]
  public class ResponseUserInit : TBase
  {
    /// <summary>
    /// Fields 1 to 6 are plain I32 values. An absent one reads as 0 with its flag false, so check
    /// __isset to tell a missing figure from a real 0.
    /// </summary>
    private int _reviveGems;
    private int _refreshShopGems;
    private int _refreshTaskGems;
    private int _fullWPGems;
    private int _upgradeAPKGems;
    private int _bindGems;
    /// <summary>
    /// Field 7, the only map keyed by byte. Keys go out with WriteByte and come back with ReadByte,
    /// so a key stays within 0 to 255, and each value is a list of I32.
    /// </summary>
    private Dictionary<byte, List<int>> _weaponUpgradeTecCoins;
    /// <summary>
    /// Fields 8 and 9 share one shape, an I32 key mapped to a ZWeaponData struct, and are read and
    /// written by identical loops.
    /// </summary>
    private Dictionary<int, ZWeaponData> _deviceCostData;
    private Dictionary<int, ZWeaponData> _gunCostData;
    /// <summary>
    /// Field 10, an I32-to-I32 map. NormalMaterial (field 28) uses the same encoding.
    /// </summary>
    private Dictionary<int, int> _reseachDevPrice;
    /// <summary>
    /// Field 11, the only map with Double values.
    /// </summary>
    private Dictionary<int, double> _exchangeGems;
    /// <summary>
    /// Field 12, the only String field. Write sends it only when it is both flagged and non-null.
    /// </summary>
    private string _nickName;
    private int _defaultImage;
    private int _level;
    private int _exp;
    private int _currLevelExp;
    /// <summary>
    /// Field 17, a nested struct decoded by UserStatus.Read. It is null until that field arrives or
    /// is assigned.
    /// </summary>
    private UserStatus _status;
    private int _fullWP;
    private int _refulePoint;
    private int _hitPoint;
    /// <summary>
    /// Field 21, an I32 list, read and written the same way as the gun lists that follow.
    /// </summary>
    private List<int> _weaponLevel;
    /// <summary>
    /// Fields 22 to 25 are four separate I32 lists that the class summary calls parallel. Neither
    /// Read nor Write checks that their counts match, so code that pairs them by index has to cope
    /// with unequal lengths. For example, GunList [3, 7] with GunsUID [101, 102] pairs gun 7 with
    /// uid 102 at index 1.
    /// </summary>
    private List<int> _gunList;
    private List<int> _gunsUID;
    private List<int> _gunsLevel;
    private List<int> _gunsQuality;
    /// <summary>
    /// Field 26, another I32 list. Its values are not checked against GunList or GunsUID here.
    /// </summary>
    private List<int> _equipedGuns;
    /// <summary>
    /// Field 27, I32 keys mapped to I32 lists. It is encoded like WeaponUpgradeTecCoins but with
    /// I32 rather than byte keys.
    /// </summary>
    private Dictionary<int, List<int>> _devices;
    private Dictionary<int, int> _normalMaterial;
    private List<int> _keyMaterial;
    /// <summary>
    /// Field 30, a list of Title structs. Read builds each element fresh and fills it with
    /// Title.Read.
    /// </summary>
    private List<Title> _titleList;
    /// <summary>
    /// Field 31, a plain I32. It is not checked against the ids in TitleList.
    /// </summary>
    private int _currentTitle;
    /// <summary>
    /// Field 32, a struct type from com.lantevan.mission, passed to Mission.Read and Mission.Write.
    /// </summary>
    private Mission _mission;
    private int _tutorialStep;
    private int _logonDay;
    private int _logonLevel;
    /// <summary>
    /// Fields 36, 39 and 40 are Bool fields. Each reads as false when absent, so check its flag to
    /// tell "absent" from "false".
    /// </summary>
    private bool _hasGetBonus;
    private int _shareTimes;
    private int _carryTimes;
    private bool _isPaidUser;
    private bool _hasFreeTickets;

    public int ReviveGems
    {
      get { return this._reviveGems; }
      set { this.__isset.reviveGems = true; this._reviveGems = value; }
    }

    public int RefreshShopGems
    {
      get { return this._refreshShopGems; }
      set { this.__isset.refreshShopGems = true; this._refreshShopGems = value; }
    }

    public int RefreshTaskGems
    {
      get { return this._refreshTaskGems; }
      set { this.__isset.refreshTaskGems = true; this._refreshTaskGems = value; }
    }

    public int FullWPGems
    {
      get { return this._fullWPGems; }
      set { this.__isset.fullWPGems = true; this._fullWPGems = value; }
    }

    public int UpgradeAPKGems
    {
      get { return this._upgradeAPKGems; }
      set { this.__isset.upgradeAPKGems = true; this._upgradeAPKGems = value; }
    }

    public int BindGems
    {
      get { return this._bindGems; }
      set { this.__isset.bindGems = true; this._bindGems = value; }
    }

    public Dictionary<byte, List<int>> WeaponUpgradeTecCoins
    {
      get { return this._weaponUpgradeTecCoins; }
      set { this.__isset.weaponUpgradeTecCoins = true; this._weaponUpgradeTecCoins = value; }
    }

    public Dictionary<int, ZWeaponData> DeviceCostData
    {
      get { return this._deviceCostData; }
      set { this.__isset.deviceCostData = true; this._deviceCostData = value; }
    }

    public Dictionary<int, ZWeaponData> GunCostData
    {
      get { return this._gunCostData; }
      set { this.__isset.gunCostData = true; this._gunCostData = value; }
    }

    public Dictionary<int, int> ReseachDevPrice
    {
      get { return this._reseachDevPrice; }
      set { this.__isset.reseachDevPrice = true; this._reseachDevPrice = value; }
    }

    public Dictionary<int, double> ExchangeGems
    {
      get { return this._exchangeGems; }
      set { this.__isset.exchangeGems = true; this._exchangeGems = value; }
    }

    public string NickName
    {
      get { return this._nickName; }
      set { this.__isset.nickName = true; this._nickName = value; }
    }

    public int DefaultImage
    {
      get { return this._defaultImage; }
      set { this.__isset.defaultImage = true; this._defaultImage = value; }
    }

    public int Level
    {
      get { return this._level; }
      set { this.__isset.level = true; this._level = value; }
    }

    public int Exp
    {
      get { return this._exp; }
      set { this.__isset.exp = true; this._exp = value; }
    }

    public int CurrLevelExp
    {
      get { return this._currLevelExp; }
      set { this.__isset.currLevelExp = true; this._currLevelExp = value; }
    }

    public UserStatus Status
    {
      get { return this._status; }
      set { this.__isset.status = true; this._status = value; }
    }

    public int FullWP
    {
      get { return this._fullWP; }
      set { this.__isset.fullWP = true; this._fullWP = value; }
    }

    public int RefulePoint
    {
      get { return this._refulePoint; }
      set { this.__isset.refulePoint = true; this._refulePoint = value; }
    }

    public int HitPoint
    {
      get { return this._hitPoint; }
      set { this.__isset.hitPoint = true; this._hitPoint = value; }
    }

    public List<int> WeaponLevel
    {
      get { return this._weaponLevel; }
      set { this.__isset.weaponLevel = true; this._weaponLevel = value; }
    }

    public List<int> GunList
    {
      get { return this._gunList; }
      set { this.__isset.gunList = true; this._gunList = value; }
    }

    public List<int> GunsUID
    {
      get { return this._gunsUID; }
      set { this.__isset.gunsUID = true; this._gunsUID = value; }
    }

    public List<int> GunsLevel
    {
      get { return this._gunsLevel; }
      set { this.__isset.gunsLevel = true; this._gunsLevel = value; }
    }

    public List<int> GunsQuality
    {
      get { return this._gunsQuality; }
      set { this.__isset.gunsQuality = true; this._gunsQuality = value; }
    }

    public List<int> EquipedGuns
    {
      get { return this._equipedGuns; }
      set { this.__isset.equipedGuns = true; this._equipedGuns = value; }
    }

    public Dictionary<int, List<int>> Devices
    {
      get { return this._devices; }
      set { this.__isset.devices = true; this._devices = value; }
    }

    public Dictionary<int, int> NormalMaterial
    {
      get { return this._normalMaterial; }
      set { this.__isset.normalMaterial = true; this._normalMaterial = value; }
    }

    public List<int> KeyMaterial
    {
      get { return this._keyMaterial; }
      set { this.__isset.keyMaterial = true; this._keyMaterial = value; }
    }

    public List<Title> TitleList
    {
      get { return this._titleList; }
      set { this.__isset.titleList = true; this._titleList = value; }
    }

    public int CurrentTitle
    {
      get { return this._currentTitle; }
      set { this.__isset.currentTitle = true; this._currentTitle = value; }
    }

    public Mission Mission
    {
      get { return this._mission; }
      set { this.__isset.mission = true; this._mission = value; }
    }

    public int TutorialStep
    {
      get { return this._tutorialStep; }
      set { this.__isset.tutorialStep = true; this._tutorialStep = value; }
    }

    public int LogonDay
    {
      get { return this._logonDay; }
      set { this.__isset.logonDay = true; this._logonDay = value; }
    }

    public int LogonLevel
    {
      get { return this._logonLevel; }
      set { this.__isset.logonLevel = true; this._logonLevel = value; }
    }

    public bool HasGetBonus
    {
      get { return this._hasGetBonus; }
      set { this.__isset.hasGetBonus = true; this._hasGetBonus = value; }
    }

    public int ShareTimes
    {
      get { return this._shareTimes; }
      set { this.__isset.shareTimes = true; this._shareTimes = value; }
    }

    public int CarryTimes
    {
      get { return this._carryTimes; }
      set { this.__isset.carryTimes = true; this._carryTimes = value; }
    }

    public bool IsPaidUser
    {
      get { return this._isPaidUser; }
      set { this.__isset.isPaidUser = true; this._isPaidUser = value; }
    }

    public bool HasFreeTickets
    {
      get { return this._hasFreeTickets; }
      set { this.__isset.hasFreeTickets = true; this._hasFreeTickets = value; }
    }

    /// <summary>
    /// Forty flags, one per field, all false on a new instance. Being public, they can be cleared
    /// directly to keep a field out of Write without touching its value.
    /// </summary>
    public ResponseUserInit.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool reviveGems;
      public bool refreshShopGems;
      public bool refreshTaskGems;
      public bool fullWPGems;
      public bool upgradeAPKGems;
      public bool bindGems;
      public bool weaponUpgradeTecCoins;
      public bool deviceCostData;
      public bool gunCostData;
      public bool reseachDevPrice;
      public bool exchangeGems;
      public bool nickName;
      public bool defaultImage;
      public bool level;
      public bool exp;
      public bool currLevelExp;
      public bool status;
      public bool fullWP;
      public bool refulePoint;
      public bool hitPoint;
      public bool weaponLevel;
      public bool gunList;
      public bool gunsUID;
      public bool gunsLevel;
      public bool gunsQuality;
      public bool equipedGuns;
      public bool devices;
      public bool normalMaterial;
      public bool keyMaterial;
      public bool titleList;
      public bool currentTitle;
      public bool mission;
      public bool tutorialStep;
      public bool logonDay;
      public bool logonLevel;
      public bool hasGetBonus;
      public bool shareTimes;
      public bool carryTimes;
      public bool isPaidUser;
      public bool hasFreeTickets;
    }

    /// <summary>
    /// Starts with every reference field null and every flag false, so Write on a fresh instance
    /// emits only the struct frame and the stop marker.
    /// </summary>
    public ResponseUserInit()
    {
    }

    /// <summary>
    /// Reads until the Stop field and does not clear the object first. On a reused instance, any
    /// field missing from the new stream keeps its old value and flag, and a repeated id overwrites
    /// the earlier value.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField tfield = iprot.ReadFieldBegin();
        if (tfield.Type == TType.Stop)
          break;
        switch (tfield.ID)
        {
          case 1:
            // Id and wire type must both match. For example, a field 1 sent as a String is skipped
            // whole, and ReviveGems keeps its previous value and flag.
            if (tfield.Type == TType.I32)
            {
              this.ReviveGems = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 2:
            if (tfield.Type == TType.I32)
            {
              this.RefreshShopGems = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 3:
            if (tfield.Type == TType.I32)
            {
              this.RefreshTaskGems = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 4:
            if (tfield.Type == TType.I32)
            {
              this.FullWPGems = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 5:
            if (tfield.Type == TType.I32)
            {
              this.UpgradeAPKGems = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 6:
            if (tfield.Type == TType.I32)
            {
              this.BindGems = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 7:
            if (tfield.Type == TType.Map)
            {
              // The map is filled in a local and assigned only after ReadMapEnd. An exception
              // mid-map therefore leaves WeaponUpgradeTecCoins and its flag as they were.
              Dictionary<byte, List<int>> _map1 = new Dictionary<byte, List<int>>();
              TMap _tmap2 = iprot.ReadMapBegin();
              // The loop count comes from the map header. Each entry reads a byte key and then a
              // whole nested list, with its own count, before the next key.
              for (int _i3 = 0; _i3 < _tmap2.Count; ++_i3)
              {
                byte _key7 = iprot.ReadByte();
                List<int> _list4 = new List<int>();
                TList _tlist5 = iprot.ReadListBegin();
                for (int _i6 = 0; _i6 < _tlist5.Count; ++_i6)
                {
                  _list4.Add(iprot.ReadI32());
                }
                iprot.ReadListEnd();
                // Assigned through the indexer, not Add, so a key repeated in the stream keeps the
                // last list instead of throwing.
                _map1[_key7] = _list4;
              }
              iprot.ReadMapEnd();
              this.WeaponUpgradeTecCoins = _map1;
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 8:
            if (tfield.Type == TType.Map)
            {
              Dictionary<int, ZWeaponData> _map9 = new Dictionary<int, ZWeaponData>();
              TMap _tmap10 = iprot.ReadMapBegin();
              for (int _i11 = 0; _i11 < _tmap10.Count; ++_i11)
              {
                // Each value is a new ZWeaponData filled by its own Read. A key repeated in the
                // stream keeps the last value.
                int _key13 = iprot.ReadI32();
                ZWeaponData _elem12 = new ZWeaponData();
                _elem12.Read(iprot);
                _map9[_key13] = _elem12;
              }
              iprot.ReadMapEnd();
              this.DeviceCostData = _map9;
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 9:
            if (tfield.Type == TType.Map)
            {
              Dictionary<int, ZWeaponData> _map15 = new Dictionary<int, ZWeaponData>();
              TMap _tmap16 = iprot.ReadMapBegin();
              for (int _i17 = 0; _i17 < _tmap16.Count; ++_i17)
              {
                // Same loop as DeviceCostData, but the finished map is stored in GunCostData.
                int _key19 = iprot.ReadI32();
                ZWeaponData _elem18 = new ZWeaponData();
                _elem18.Read(iprot);
                _map15[_key19] = _elem18;
              }
              iprot.ReadMapEnd();
              this.GunCostData = _map15;
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 10:
            if (tfield.Type == TType.Map)
            {
              Dictionary<int, int> _map21 = new Dictionary<int, int>();
              TMap _tmap22 = iprot.ReadMapBegin();
              for (int _i23 = 0; _i23 < _tmap22.Count; ++_i23)
              {
                // Key then value per entry, both I32. For example, a header count of 2 followed by
                // 1, 50, 2, 80 yields {1: 50, 2: 80}. A repeated key keeps its last value.
                int _key24 = iprot.ReadI32();
                int _val25 = iprot.ReadI32();
                _map21[_key24] = _val25;
              }
              iprot.ReadMapEnd();
              this.ReseachDevPrice = _map21;
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 11:
            if (tfield.Type == TType.Map)
            {
              Dictionary<int, double> _map26 = new Dictionary<int, double>();
              TMap _tmap27 = iprot.ReadMapBegin();
              for (int _i28 = 0; _i28 < _tmap27.Count; ++_i28)
              {
                int _key29 = iprot.ReadI32();
                // Values are read as doubles. As in the other maps, a repeated key keeps the last
                // value.
                double _val30 = iprot.ReadDouble();
                _map26[_key29] = _val30;
              }
              iprot.ReadMapEnd();
              this.ExchangeGems = _map26;
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 12:
            if (tfield.Type == TType.String)
            {
              // The string is stored as read, with no length or content check here.
              this.NickName = iprot.ReadString();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 13:
            if (tfield.Type == TType.I32)
            {
              this.DefaultImage = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 14:
            if (tfield.Type == TType.I32)
            {
              this.Level = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 15:
            if (tfield.Type == TType.I32)
            {
              this.Exp = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 16:
            if (tfield.Type == TType.I32)
            {
              this.CurrLevelExp = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 17:
            if (tfield.Type == TType.Struct)
            {
              // A fresh UserStatus per field 17, so a repeated field replaces the earlier object
              // rather than merging into it.
              UserStatus _elem31 = new UserStatus();
              _elem31.Read(iprot);
              this.Status = _elem31;
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 18:
            if (tfield.Type == TType.I32)
            {
              this.FullWP = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 19:
            if (tfield.Type == TType.I32)
            {
              this.RefulePoint = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 20:
            if (tfield.Type == TType.I32)
            {
              this.HitPoint = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 21:
            if (tfield.Type == TType.List)
            {
              // A list header of count 3 followed by 4, 4, 9 gives [4, 4, 9]. Duplicates and order
              // are kept as sent, and a count of 0 gives an empty list that is still flagged.
              List<int> _list32 = new List<int>();
              TList _tlist33 = iprot.ReadListBegin();
              for (int _i34 = 0; _i34 < _tlist33.Count; ++_i34)
              {
                _list32.Add(iprot.ReadI32());
              }
              iprot.ReadListEnd();
              this.WeaponLevel = _list32;
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 22:
            if (tfield.Type == TType.List)
            {
              // Read independently, like each of fields 23 to 25, so a stream may carry any subset
              // of the four gun lists.
              List<int> _list35 = new List<int>();
              TList _tlist36 = iprot.ReadListBegin();
              for (int _i37 = 0; _i37 < _tlist36.Count; ++_i37)
              {
                _list35.Add(iprot.ReadI32());
              }
              iprot.ReadListEnd();
              this.GunList = _list35;
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 23:
            if (tfield.Type == TType.List)
            {
              List<int> _list38 = new List<int>();
              TList _tlist39 = iprot.ReadListBegin();
              for (int _i40 = 0; _i40 < _tlist39.Count; ++_i40)
              {
                _list38.Add(iprot.ReadI32());
              }
              iprot.ReadListEnd();
              this.GunsUID = _list38;
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 24:
            if (tfield.Type == TType.List)
            {
              List<int> _list41 = new List<int>();
              TList _tlist42 = iprot.ReadListBegin();
              for (int _i43 = 0; _i43 < _tlist42.Count; ++_i43)
              {
                _list41.Add(iprot.ReadI32());
              }
              iprot.ReadListEnd();
              this.GunsLevel = _list41;
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 25:
            if (tfield.Type == TType.List)
            {
              List<int> _list44 = new List<int>();
              TList _tlist45 = iprot.ReadListBegin();
              for (int _i46 = 0; _i46 < _tlist45.Count; ++_i46)
              {
                _list44.Add(iprot.ReadI32());
              }
              iprot.ReadListEnd();
              this.GunsQuality = _list44;
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 26:
            if (tfield.Type == TType.List)
            {
              List<int> _list47 = new List<int>();
              TList _tlist48 = iprot.ReadListBegin();
              for (int _i49 = 0; _i49 < _tlist48.Count; ++_i49)
              {
                _list47.Add(iprot.ReadI32());
              }
              iprot.ReadListEnd();
              this.EquipedGuns = _list47;
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 27:
            if (tfield.Type == TType.Map)
            {
              Dictionary<int, List<int>> _map50 = new Dictionary<int, List<int>>();
              TMap _tmap51 = iprot.ReadMapBegin();
              for (int _i52 = 0; _i52 < _tmap51.Count; ++_i52)
              {
                // Each entry is an I32 key followed by an I32 list, and the inner lists may differ
                // in length from key to key.
                int _key56 = iprot.ReadI32();
                List<int> _list53 = new List<int>();
                TList _tlist54 = iprot.ReadListBegin();
                for (int _i55 = 0; _i55 < _tlist54.Count; ++_i55)
                {
                  _list53.Add(iprot.ReadI32());
                }
                iprot.ReadListEnd();
                _map50[_key56] = _list53;
              }
              iprot.ReadMapEnd();
              this.Devices = _map50;
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 28:
            if (tfield.Type == TType.Map)
            {
              // Same entry layout as ReseachDevPrice. A repeated key keeps its last value.
              Dictionary<int, int> _map58 = new Dictionary<int, int>();
              TMap _tmap59 = iprot.ReadMapBegin();
              for (int _i60 = 0; _i60 < _tmap59.Count; ++_i60)
              {
                int _key61 = iprot.ReadI32();
                int _val62 = iprot.ReadI32();
                _map58[_key61] = _val62;
              }
              iprot.ReadMapEnd();
              this.NormalMaterial = _map58;
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 29:
            if (tfield.Type == TType.List)
            {
              // Same list loop as WeaponLevel, stored in KeyMaterial.
              List<int> _list63 = new List<int>();
              TList _tlist64 = iprot.ReadListBegin();
              for (int _i65 = 0; _i65 < _tlist64.Count; ++_i65)
              {
                _list63.Add(iprot.ReadI32());
              }
              iprot.ReadListEnd();
              this.KeyMaterial = _list63;
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 30:
            if (tfield.Type == TType.List)
            {
              List<Title> _list66 = new List<Title>();
              TList _tlist67 = iprot.ReadListBegin();
              for (int _i68 = 0; _i68 < _tlist67.Count; ++_i68)
              {
                // Each element is read by Title.Read into a new instance before being added, so
                // the list keeps the stream's order.
                Title _elem69 = new Title();
                _elem69.Read(iprot);
                _list66.Add(_elem69);
              }
              iprot.ReadListEnd();
              this.TitleList = _list66;
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 31:
            if (tfield.Type == TType.I32)
            {
              this.CurrentTitle = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 32:
            if (tfield.Type == TType.Struct)
            {
              // A new Mission is filled by its own Read and stored only after that Read returns.
              Mission _elem70 = new Mission();
              _elem70.Read(iprot);
              this.Mission = _elem70;
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 33:
            if (tfield.Type == TType.I32)
            {
              this.TutorialStep = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 34:
            if (tfield.Type == TType.I32)
            {
              this.LogonDay = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 35:
            if (tfield.Type == TType.I32)
            {
              this.LogonLevel = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 36:
            if (tfield.Type == TType.Bool)
            {
              this.HasGetBonus = iprot.ReadBool();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 37:
            if (tfield.Type == TType.I32)
            {
              this.ShareTimes = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 38:
            if (tfield.Type == TType.I32)
            {
              this.CarryTimes = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 39:
            if (tfield.Type == TType.Bool)
            {
              this.IsPaidUser = iprot.ReadBool();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 40:
            if (tfield.Type == TType.Bool)
            {
              this.HasFreeTickets = iprot.ReadBool();
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          // Any id above 40, or below 1, is skipped whole by TProtocolUtil.Skip, including nested
          // maps and lists, so extra fields do not break the parse.
          default:
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
        }
        // Called for every field, skipped or not, to keep the protocol's per-field framing
        // balanced.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot)
    {
      TStruct tstruct = new TStruct("ResponseUserInit");
      oprot.WriteStructBegin(tstruct);
      // Plain value fields test only the flag. The reference fields further down also test for
      // null.
      if (this.__isset.reviveGems)
      {
        oprot.WriteFieldBegin(new TField("reviveGems", TType.I32, 1));
        oprot.WriteI32(this.ReviveGems);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.refreshShopGems)
      {
        oprot.WriteFieldBegin(new TField("refreshShopGems", TType.I32, 2));
        oprot.WriteI32(this.RefreshShopGems);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.refreshTaskGems)
      {
        oprot.WriteFieldBegin(new TField("refreshTaskGems", TType.I32, 3));
        oprot.WriteI32(this.RefreshTaskGems);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.fullWPGems)
      {
        oprot.WriteFieldBegin(new TField("fullWPGems", TType.I32, 4));
        oprot.WriteI32(this.FullWPGems);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.upgradeAPKGems)
      {
        oprot.WriteFieldBegin(new TField("upgradeAPKGems", TType.I32, 5));
        oprot.WriteI32(this.UpgradeAPKGems);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.bindGems)
      {
        oprot.WriteFieldBegin(new TField("bindGems", TType.I32, 6));
        oprot.WriteI32(this.BindGems);
        oprot.WriteFieldEnd();
      }
      // Both checks matter. A map set to null keeps its flag but is left out here instead of being
      // dereferenced.
      if (this.WeaponUpgradeTecCoins != null && this.__isset.weaponUpgradeTecCoins)
      {
        oprot.WriteFieldBegin(new TField("weaponUpgradeTecCoins", TType.Map, 7));
        // The header declares Byte keys, List values and the current entry count. Each entry then
        // writes its key and a full inner list with its own I32 header.
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.List, this.WeaponUpgradeTecCoins.Count));
        // Entries go out in the Dictionary's enumeration order. Read does not depend on that order
        // because it stores values by key.
        foreach (KeyValuePair<byte, List<int>> _kv71 in this.WeaponUpgradeTecCoins)
        {
          oprot.WriteByte(_kv71.Key);
          oprot.WriteListBegin(new TList(TType.I32, _kv71.Value.Count));
          foreach (int _iter72 in _kv71.Value)
          {
            oprot.WriteI32(_iter72);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      if (this.DeviceCostData != null && this.__isset.deviceCostData)
      {
        oprot.WriteFieldBegin(new TField("deviceCostData", TType.Map, 8));
        // Declares I32 keys and Struct values. Each value writes its own frame through
        // ZWeaponData.Write right after its key.
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, this.DeviceCostData.Count));
        foreach (KeyValuePair<int, ZWeaponData> _kv73 in this.DeviceCostData)
        {
          oprot.WriteI32(_kv73.Key);
          _kv73.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      if (this.GunCostData != null && this.__isset.gunCostData)
      {
        oprot.WriteFieldBegin(new TField("gunCostData", TType.Map, 9));
        // Same layout as field 8, written from GunCostData.
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, this.GunCostData.Count));
        foreach (KeyValuePair<int, ZWeaponData> _kv74 in this.GunCostData)
        {
          oprot.WriteI32(_kv74.Key);
          _kv74.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      if (this.ReseachDevPrice != null && this.__isset.reseachDevPrice)
      {
        oprot.WriteFieldBegin(new TField("reseachDevPrice", TType.Map, 10));
        // Each entry writes two I32s, key then value, the exact order Read expects.
        oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, this.ReseachDevPrice.Count));
        foreach (KeyValuePair<int, int> _kv75 in this.ReseachDevPrice)
        {
          oprot.WriteI32(_kv75.Key);
          oprot.WriteI32(_kv75.Value);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      if (this.ExchangeGems != null && this.__isset.exchangeGems)
      {
        oprot.WriteFieldBegin(new TField("exchangeGems", TType.Map, 11));
        // Keys are written as I32 and values as Double, matching the TMap header declared just
        // above.
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Double, this.ExchangeGems.Count));
        foreach (KeyValuePair<int, double> _kv76 in this.ExchangeGems)
        {
          oprot.WriteI32(_kv76.Key);
          oprot.WriteDouble(_kv76.Value);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      // Flagged and non-null are both required, so a NickName assigned null is left out of the
      // output.
      if (this.NickName != null && this.__isset.nickName)
      {
        oprot.WriteFieldBegin(new TField("nickName", TType.String, 12));
        oprot.WriteString(this.NickName);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.defaultImage)
      {
        oprot.WriteFieldBegin(new TField("defaultImage", TType.I32, 13));
        oprot.WriteI32(this.DefaultImage);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.level)
      {
        oprot.WriteFieldBegin(new TField("level", TType.I32, 14));
        oprot.WriteI32(this.Level);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.exp)
      {
        oprot.WriteFieldBegin(new TField("exp", TType.I32, 15));
        oprot.WriteI32(this.Exp);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.currLevelExp)
      {
        oprot.WriteFieldBegin(new TField("currLevelExp", TType.I32, 16));
        oprot.WriteI32(this.CurrLevelExp);
        oprot.WriteFieldEnd();
      }
      // The nested status writes its own frame and stop marker between this field's begin and end.
      if (this.Status != null && this.__isset.status)
      {
        oprot.WriteFieldBegin(new TField("status", TType.Struct, 17));
        this.Status.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.fullWP)
      {
        oprot.WriteFieldBegin(new TField("fullWP", TType.I32, 18));
        oprot.WriteI32(this.FullWP);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.refulePoint)
      {
        oprot.WriteFieldBegin(new TField("refulePoint", TType.I32, 19));
        oprot.WriteI32(this.RefulePoint);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.hitPoint)
      {
        oprot.WriteFieldBegin(new TField("hitPoint", TType.I32, 20));
        oprot.WriteI32(this.HitPoint);
        oprot.WriteFieldEnd();
      }
      // The header count is taken from the list before the loop, and the loop then writes each
      // element. The two agree only while the list is not changed during Write.
      if (this.WeaponLevel != null && this.__isset.weaponLevel)
      {
        oprot.WriteFieldBegin(new TField("weaponLevel", TType.List, 21));
        oprot.WriteListBegin(new TList(TType.I32, this.WeaponLevel.Count));
        foreach (int _iter77 in this.WeaponLevel)
        {
          oprot.WriteI32(_iter77);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      // The four gun lists are written independently. A list that is null or unflagged is simply
      // missing, even when the others are present.
      if (this.GunList != null && this.__isset.gunList)
      {
        oprot.WriteFieldBegin(new TField("gunList", TType.List, 22));
        oprot.WriteListBegin(new TList(TType.I32, this.GunList.Count));
        foreach (int _iter78 in this.GunList)
        {
          oprot.WriteI32(_iter78);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (this.GunsUID != null && this.__isset.gunsUID)
      {
        oprot.WriteFieldBegin(new TField("gunsUID", TType.List, 23));
        oprot.WriteListBegin(new TList(TType.I32, this.GunsUID.Count));
        foreach (int _iter79 in this.GunsUID)
        {
          oprot.WriteI32(_iter79);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (this.GunsLevel != null && this.__isset.gunsLevel)
      {
        oprot.WriteFieldBegin(new TField("gunsLevel", TType.List, 24));
        oprot.WriteListBegin(new TList(TType.I32, this.GunsLevel.Count));
        foreach (int _iter80 in this.GunsLevel)
        {
          oprot.WriteI32(_iter80);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (this.GunsQuality != null && this.__isset.gunsQuality)
      {
        oprot.WriteFieldBegin(new TField("gunsQuality", TType.List, 25));
        oprot.WriteListBegin(new TList(TType.I32, this.GunsQuality.Count));
        foreach (int _iter81 in this.GunsQuality)
        {
          oprot.WriteI32(_iter81);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (this.EquipedGuns != null && this.__isset.equipedGuns)
      {
        oprot.WriteFieldBegin(new TField("equipedGuns", TType.List, 26));
        oprot.WriteListBegin(new TList(TType.I32, this.EquipedGuns.Count));
        foreach (int _iter82 in this.EquipedGuns)
        {
          oprot.WriteI32(_iter82);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (this.Devices != null && this.__isset.devices)
      {
        oprot.WriteFieldBegin(new TField("devices", TType.Map, 27));
        // The header declares I32 keys and List values. Each inner list carries its own I32 header
        // and count.
        oprot.WriteMapBegin(new TMap(TType.I32, TType.List, this.Devices.Count));
        foreach (KeyValuePair<int, List<int>> _kv83 in this.Devices)
        {
          oprot.WriteI32(_kv83.Key);
          oprot.WriteListBegin(new TList(TType.I32, _kv83.Value.Count));
          foreach (int _iter84 in _kv83.Value)
          {
            oprot.WriteI32(_iter84);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      if (this.NormalMaterial != null && this.__isset.normalMaterial)
      {
        oprot.WriteFieldBegin(new TField("normalMaterial", TType.Map, 28));
        // Same encoding as field 10: one I32 key and one I32 value per entry.
        oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, this.NormalMaterial.Count));
        foreach (KeyValuePair<int, int> _kv85 in this.NormalMaterial)
        {
          oprot.WriteI32(_kv85.Key);
          oprot.WriteI32(_kv85.Value);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      if (this.KeyMaterial != null && this.__isset.keyMaterial)
      {
        oprot.WriteFieldBegin(new TField("keyMaterial", TType.List, 29));
        oprot.WriteListBegin(new TList(TType.I32, this.KeyMaterial.Count));
        foreach (int _iter86 in this.KeyMaterial)
        {
          oprot.WriteI32(_iter86);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      // Elements are declared as Struct, and each Title writes its own frame in list order.
      if (this.TitleList != null && this.__isset.titleList)
      {
        oprot.WriteFieldBegin(new TField("titleList", TType.List, 30));
        oprot.WriteListBegin(new TList(TType.Struct, this.TitleList.Count));
        foreach (Title _iter87 in this.TitleList)
        {
          _iter87.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (this.__isset.currentTitle)
      {
        oprot.WriteFieldBegin(new TField("currentTitle", TType.I32, 31));
        oprot.WriteI32(this.CurrentTitle);
        oprot.WriteFieldEnd();
      }
      // Sent only when flagged and non-null. The nested Mission writes its own frame.
      if (this.Mission != null && this.__isset.mission)
      {
        oprot.WriteFieldBegin(new TField("mission", TType.Struct, 32));
        this.Mission.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.tutorialStep)
      {
        oprot.WriteFieldBegin(new TField("tutorialStep", TType.I32, 33));
        oprot.WriteI32(this.TutorialStep);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.logonDay)
      {
        oprot.WriteFieldBegin(new TField("logonDay", TType.I32, 34));
        oprot.WriteI32(this.LogonDay);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.logonLevel)
      {
        oprot.WriteFieldBegin(new TField("logonLevel", TType.I32, 35));
        oprot.WriteI32(this.LogonLevel);
        oprot.WriteFieldEnd();
      }
      // Bool fields go out with WriteBool. An unflagged one is omitted and reads back as false.
      if (this.__isset.hasGetBonus)
      {
        oprot.WriteFieldBegin(new TField("hasGetBonus", TType.Bool, 36));
        oprot.WriteBool(this.HasGetBonus);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.shareTimes)
      {
        oprot.WriteFieldBegin(new TField("shareTimes", TType.I32, 37));
        oprot.WriteI32(this.ShareTimes);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.carryTimes)
      {
        oprot.WriteFieldBegin(new TField("carryTimes", TType.I32, 38));
        oprot.WriteI32(this.CarryTimes);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.isPaidUser)
      {
        oprot.WriteFieldBegin(new TField("isPaidUser", TType.Bool, 39));
        oprot.WriteBool(this.IsPaidUser);
        oprot.WriteFieldEnd();
      }
      // Field 40 is the last one written, followed by the stop marker.
      if (this.__isset.hasFreeTickets)
      {
        oprot.WriteFieldBegin(new TField("hasFreeTickets", TType.Bool, 40));
        oprot.WriteBool(this.HasFreeTickets);
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the receiving Read loop. Without it a reader would keep taking the
      // following bytes as more fields.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
