/*
 * Checks that Thrift message types survive a write-then-read through the binary protocol. ToBytes
 * and FromBytes are used as a pair: one writes a message into a fresh in-memory buffer and the
 * other reads those bytes into a new instance. The tests check that set fields read back equal and
 * unset optional fields stay unset. They also check that a reader skips fields it cannot use and
 * keeps the rest, and they pin the exact bytes of one request.
 */
using System.Collections.Generic;
using com.lantevan.battle;
using com.lantevan.Friend;
using com.lantevan.shop;
using com.lantevan.userinfo;
using Thrift.Protocol;
using Thrift.Transport;
using Xunit;

public class ThriftTests
{
    static byte[] ToBytes(TBase msg)
    {
        TMemoryBuffer buffer = new TMemoryBuffer();
        msg.Write(new TBinaryProtocol(buffer));
        // The exact-byte assertion in ShopMessagesRoundTrip relies on this returning just the 15
        // written bytes.
        return buffer.GetBuffer();
    }

    /// <summary>
    /// The new() constraint lets the generic create an empty message; Read then fills only the
    /// fields present in the stream.
    /// </summary>
    static T FromBytes<T>(byte[] bytes) where T : TBase, new()
    {
        T msg = new T();
        msg.Read(new TBinaryProtocol(new TMemoryBuffer(bytes)));
        return msg;
    }

    [Fact]
    public void StructWithListsMapsAndUnsetFieldsReadsBackEqual()
    {
        ZWeaponData costs = new ZWeaponData();
        // Keys 0 and 255 are both ends of the byte range, and the values include a negative number
        // and int.MaxValue.
        costs.Coins = new Dictionary<byte, int> { { 0, 500 }, { 1, -70000 }, { 255, int.MaxValue } };
        ZWeaponData costsBack = FromBytes<ZWeaponData>(ToBytes(costs));
        Assert.Equal(costs.Coins, costsBack.Coins);
        // Crystal is never assigned, so after reading, its isset flag must still be false and the
        // property null.
        Assert.False(costsBack.__isset.crystal);
        Assert.Null(costsBack.Crystal);

        FriendInfo friend = new FriendInfo();
        friend.UserId = 9999;
        friend.NickName = "Zoë";
        friend.Title = new Title();
        friend.Title.Id = 2;
        friend.Title.Level = 3;
        friend.IsFriend = true;
        FriendInfo friendBack = FromBytes<FriendInfo>(ToBytes(friend));
        // Comparing ToString output covers the nested Title and the non-ASCII nickname, which the
        // binary protocol writes as length-prefixed UTF-8.
        Assert.Equal(friend.ToString(), friendBack.ToString());
        // Title sets only Id and Level, so currExp must not turn up as set after the read.
        Assert.False(friendBack.__isset.imageUrl || friendBack.__isset.isInv || friendBack.Title.__isset.currExp);
    }

    [Fact]
    public void UnknownFieldIsSkippedAndTheRestRead()
    {
        // The stream is built by hand. The binary protocol writes nothing for struct begin or
        // field end, so the calls left out here change no bytes.
        TMemoryBuffer buffer = new TMemoryBuffer();
        TBinaryProtocol prot = new TBinaryProtocol(buffer);
        prot.WriteStructBegin(new TStruct("GainMaterial"));
        prot.WriteFieldBegin(new TField("materialId", TType.I32, 1));
        prot.WriteI32(4001);
        // Field id 99 holds a struct with a nested list and map, and the reader must skip all of
        // it to reach field 2.
        prot.WriteFieldBegin(new TField("unknown", TType.Struct, 99));
        prot.WriteFieldBegin(new TField("list", TType.List, 1));
        prot.WriteListBegin(new TList(TType.String, 2));
        prot.WriteString("a");
        prot.WriteString("bc");
        prot.WriteFieldBegin(new TField("map", TType.Map, 2));
        prot.WriteMapBegin(new TMap(TType.I64, TType.Double, 1));
        prot.WriteI64(-1);
        prot.WriteDouble(0.5);
        // This stop closes the nested struct of field 99; the one at the end closes GainMaterial.
        prot.WriteFieldStop();
        // Field 2 comes first with the wrong type. Amount reading back 7 shows this string was
        // skipped and the later i32 field 2 was used.
        prot.WriteFieldBegin(new TField("amount", TType.String, 2));
        prot.WriteString("wrong type");
        prot.WriteFieldBegin(new TField("amount", TType.I32, 2));
        prot.WriteI32(7);
        prot.WriteFieldStop();

        GainMaterial material = FromBytes<GainMaterial>(buffer.GetBuffer());
        Assert.Equal(4001, material.MaterialId);
        Assert.Equal(7, material.Amount);
    }

    [Fact]
    public void ShopMessagesRoundTrip()
    {
        RequestBuyCommodity request = new RequestBuyCommodity();
        request.UserId = 1;
        // 258 is 0x0102, so its four bytes read 0,0,1,2 and show big-endian order beside UserId 1
        // (0,0,0,1); type 8 marks an i32.
        request.CommodityId = 258;
        // The standard binary encoding: field type, big-endian i16 id, big-endian value, stop.
        Assert.Equal(new byte[] { 8, 0, 1, 0, 0, 0, 1, 8, 0, 2, 0, 0, 1, 2, 0 }, ToBytes(request));
        Assert.Equal(request.ToString(), FromBytes<RequestBuyCommodity>(ToBytes(request)).ToString());

        ResponseBuyCommodity bought = new ResponseBuyCommodity();
        bought.Result = true;
        bought.GunUid = 12;
        bought.UserStatus = new UserStatus();
        bought.UserStatus.Coins = 300;
        bought.UserStatus.Diamond = 5;
        ResponseBuyCommodity boughtBack = FromBytes<ResponseBuyCommodity>(ToBytes(bought));
        Assert.True(boughtBack.Result);
        Assert.Equal(12, boughtBack.GunUid);
        Assert.Equal(bought.UserStatus.ToString(), boughtBack.UserStatus.ToString());

        ResponseShopInfo shop = new ResponseShopInfo();
        shop.RequestType = RequestShopType.ShopInfo;
        shop.ShopInfo = new ShopInformation();
        shop.ShopInfo.RefreshTimeLeft = 7200;
        shop.ShopInfo.CommodityList = new List<Commodity>();
        // The three items differ in Id, SubId, Price (0, 100, 200) and IsRecommend (only item 1),
        // so the per-index comparison below also checks list order.
        for (int i = 0; i < 3; i++)
        {
            Commodity goods = new Commodity();
            goods.Id = i;
            goods.SubId = 1101 + i;
            goods.CommodityType = CommodityType.Gun;
            goods.CostType = CostType.FriendPoint;
            goods.Price = 100 * i;
            // 0.75 is exact in a double, so the string comparison of the items cannot differ by
            // rounding.
            goods.Discount = 0.75;
            goods.IsRecommend = i == 1;
            shop.ShopInfo.CommodityList.Add(goods);
        }
        ResponseShopInfo shopBack = FromBytes<ResponseShopInfo>(ToBytes(shop));
        Assert.Equal(RequestShopType.ShopInfo, shopBack.RequestType);
        // Only ShopInfo was set, so GachaInfo must read back null.
        Assert.Null(shopBack.GachaInfo);
        Assert.Equal(7200, shopBack.ShopInfo.RefreshTimeLeft);
        Assert.Equal(3, shopBack.ShopInfo.CommodityList.Count);
        for (int i = 0; i < 3; i++)
        {
            Assert.Equal(shop.ShopInfo.CommodityList[i].ToString(), shopBack.ShopInfo.CommodityList[i].ToString());
        }
    }
}
