/*
 * Carries a research result over Thrift: a success flag (ID 1), a map from int keys to int lists
 * (ID 2), a map of int to int counts (ID 3) and a nested UserStatus (ID 4). Each property setter
 * marks its flag in __isset. Write emits only flagged fields, and the reference fields only when
 * they are also non-null, so a value left at its default is sent only if it was assigned. Read
 * walks the fields by numeric ID until the Stop marker, skipping unknown IDs or mismatched wire
 * types. It assigns through the setters, so decoded fields come back flagged.
 */
using System;
using System.Collections.Generic;
using com.lantevan.userinfo;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.lantevan.device
{
  /// <summary>
  /// The devices, normal materials and status after a research.
  /// </summary>
  [Serializable]
  public class ResponseResearchDevice : TBase
  {
    private bool _result;
    /// <summary>
    /// Write reads Count on each list in this map, so every value stored under a key must be
    /// non-null.
    /// </summary>
    private Dictionary<int, List<int>> _devices;
    private Dictionary<int, int> _normalMaterial;
    private UserStatus _status;

    /// <summary>
    /// Assigning any value, even false, flags the field so Write emits it; writing the private
    /// field directly would leave it unsent.
    /// </summary>
    public bool Result
    {
      get { return this._result; }
      set { this.__isset.result = true; this._result = value; }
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

    public UserStatus Status
    {
      get { return this._status; }
      set { this.__isset.status = true; this._status = value; }
    }

    /// <summary>
    /// Public flags, one per field; clearing one by hand drops that field from the next Write
    /// without touching its value.
    /// </summary>
    public ResponseResearchDevice.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool result;
      public bool devices;
      public bool normalMaterial;
      public bool status;
    }

    public ResponseResearchDevice()
    {
    }

    /// <summary>
    /// Nothing is reset first, so a field missing from the stream keeps its earlier value and flag.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField tfield = iprot.ReadFieldBegin();
        // Stop ends the struct; its ID is not examined.
        if (tfield.Type == TType.Stop)
          break;
        switch (tfield.ID)
        {
          case 1:
            if (tfield.Type == TType.Bool)
            {
              this.Result = iprot.ReadBool();
              break;
            }
            // A field with the right ID but an unexpected wire type is consumed and ignored,
            // leaving Result untouched.
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 2:
            if (tfield.Type == TType.Map)
            {
              // Built separately and assigned whole after ReadMapEnd, so Devices is replaced
              // rather than merged, and a read that throws midway leaves the old map in place.
              Dictionary<int, List<int>> _map1 = new Dictionary<int, List<int>>();
              TMap _tmap2 = iprot.ReadMapBegin();
              for (int _i3 = 0; _i3 < _tmap2.Count; ++_i3)
              {
                int _key7 = iprot.ReadI32();
                List<int> _list4 = new List<int>();
                TList _tlist5 = iprot.ReadListBegin();
                for (int _i6 = 0; _i6 < _tlist5.Count; ++_i6)
                {
                  _list4.Add(iprot.ReadI32());
                }
                iprot.ReadListEnd();
                // Indexer assignment, so a key repeated on the wire keeps the last list: entries
                // (5,[1]) then (5,[2,3]) leave 5 mapped to [2,3].
                _map1[_key7] = _list4;
              }
              iprot.ReadMapEnd();
              this.Devices = _map1;
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 3:
            if (tfield.Type == TType.Map)
            {
              Dictionary<int, int> _map9 = new Dictionary<int, int>();
              TMap _tmap10 = iprot.ReadMapBegin();
              for (int _i11 = 0; _i11 < _tmap10.Count; ++_i11)
              {
                int _key12 = iprot.ReadI32();
                int _val13 = iprot.ReadI32();
                // A duplicate key overwrites the earlier count, so the last value wins.
                _map9[_key12] = _val13;
              }
              iprot.ReadMapEnd();
              this.NormalMaterial = _map9;
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 4:
            if (tfield.Type == TType.Struct)
            {
              // Decoded by UserStatus.Read on the same protocol before being stored.
              UserStatus _elem14 = new UserStatus();
              _elem14.Read(iprot);
              this.Status = _elem14;
              break;
            }
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          // Unknown IDs are skipped, so a sender with extra fields can still be read.
          default:
            TProtocolUtil.Skip(iprot, tfield.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot)
    {
      TStruct tstruct = new TStruct("ResponseResearchDevice");
      oprot.WriteStructBegin(tstruct);
      // Result is a value type with no null, so only the flag gates it.
      if (this.__isset.result)
      {
        oprot.WriteFieldBegin(new TField("result", TType.Bool, 1));
        oprot.WriteBool(this.Result);
        oprot.WriteFieldEnd();
      }
      // Both checks apply: a flagged but null map is not written.
      if (this.Devices != null && this.__isset.devices)
      {
        oprot.WriteFieldBegin(new TField("devices", TType.Map, 2));
        // The header declares I32 keys, List values and the entry count before any entries follow.
        oprot.WriteMapBegin(new TMap(TType.I32, TType.List, this.Devices.Count));
        foreach (KeyValuePair<int, List<int>> _kv15 in this.Devices)
        {
          oprot.WriteI32(_kv15.Key);
          // Each list is prefixed with its element type and its own count.
          oprot.WriteListBegin(new TList(TType.I32, _kv15.Value.Count));
          foreach (int _iter16 in _kv15.Value)
          {
            oprot.WriteI32(_iter16);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      if (this.NormalMaterial != null && this.__isset.normalMaterial)
      {
        oprot.WriteFieldBegin(new TField("normalMaterial", TType.Map, 3));
        oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, this.NormalMaterial.Count));
        foreach (KeyValuePair<int, int> _kv17 in this.NormalMaterial)
        {
          oprot.WriteI32(_kv17.Key);
          oprot.WriteI32(_kv17.Value);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      if (this.Status != null && this.__isset.status)
      {
        oprot.WriteFieldBegin(new TField("status", TType.Struct, 4));
        this.Status.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The Stop marker tells Read where the struct ends.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
