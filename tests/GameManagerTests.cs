// GameManager's merges: a field not Specified keeps its value, a set one (even to 0) replaces it.
using System.Collections.Generic;
using Game;
using Room;
using Xunit;

public class GameManagerTests
{
    /// <summary>
    /// Wraps its arguments in a list, because the merge methods take lists.
    /// </summary>
    static List<T> L<T>(params T[] items) => new List<T>(items);

    [Fact]
    public void UpdateRoomInfo()
    {
        var gm = new GameManager();
        var first = new RoomInfo { roomNo = 123456, round = 8, curr = 1, status = 0, type = 5, isOwner = "gm1" };
        // The first call keeps the given object itself, and later calls write into that same
        // object.
        gm.UpdateRoomInfo(first);
        Assert.Same(first, gm.roomInfo);
        Assert.True(gm.isK50 && gm.isjk && !gm.is7k);
        // curr goes from 1 to 0 because it is set, even though 0 is its default, while roomNo
        // 123456 is left out and stays.
        gm.UpdateRoomInfo(new RoomInfo { curr = 0, status = 1 });
        Assert.Equal((0, 1, 123456, 8, 5, "gm1"), (first.curr, first.status, first.roomNo, first.round, first.type, first.isOwner));
        gm.UpdateRoomInfo(new RoomInfo { roomNo = 654321, round = 16, type = 2, isOwner = "gm2" });
        Assert.Equal((0, 1, 654321, 16, 2, "gm2"), (first.curr, first.status, first.roomNo, first.round, first.type, first.isOwner));
        // The flags are worked out again from type on each merge: type 5 gave isK50 and isjk, and
        // type 2 gives is7k.
        Assert.True(gm.is7k && !gm.isK50);
    }

    [Fact]
    public void UpdateRoomPlayerInfo()
    {
        var gm = new GameManager();
        var p1 = new RoomPlayerInfo { uid = "gm1", name = "A", icon = "i", sex = 1, address = "x", position = 2, score = 8, status = 1, praise = 3, round = 4, total = 5 };
        // A uid not yet known is added as the very object passed in.
        gm.UpdateRoomPlayerInfo(L(p1));
        Assert.Same(p1, gm.GetRoomPlayerInfo("gm1"));
        // Only score (8 to 0) and status (1 to 2) change; name through total keep their old
        // values.
        gm.UpdateRoomPlayerInfo(L(new RoomPlayerInfo { uid = "gm1", score = 0, status = 2 }));
        Assert.Equal((0, 2), (p1.score, p1.status));
        Assert.Equal(("A", "i", 1, "x", 2, 3, 4, 5), (p1.name, p1.icon, p1.sex, p1.address, p1.position, p1.praise, p1.round, p1.total));
        // sex, position and round set to 0 overwrite 1, 2 and 4, while score 0 and status 2 from
        // before stay.
        gm.UpdateRoomPlayerInfo(L(new RoomPlayerInfo { uid = "gm1", name = "B", icon = "j", sex = 0, address = "y", position = 0, praise = 9, round = 0, total = 7 }));
        Assert.Equal(("B", "j", 0, "y", 0, 9, 0, 7, 0, 2), (p1.name, p1.icon, p1.sex, p1.address, p1.position, p1.praise, p1.round, p1.total, p1.score, p1.status));
        // The one-player reply; an unknown uid is ignored.
        gm.UpdateRoomPlayerInfo(new HPRoomGetPlayerRes { uid = "gm1", praise = 11 });
        Assert.Equal((11, 0, 7), (p1.praise, p1.round, p1.total));
        // round 6 and total 0 replace 0 and 7, and praise 11 is kept.
        gm.UpdateRoomPlayerInfo(new HPRoomGetPlayerRes { uid = "gm1", round = 6, total = 0 });
        Assert.Equal((11, 6, 0), (p1.praise, p1.round, p1.total));
        gm.UpdateRoomPlayerInfo(new HPRoomGetPlayerRes { uid = "gm9", round = 1 });
        Assert.Null(gm.GetRoomPlayerInfo("gm9"));
    }

    [Fact]
    public void UpdateGamePlayerInfoAndTeam()
    {
        // Scalar fields, the hand and the team.
        var gm = new GameManager();
        var g1 = new GamePlayerInfo { uid = "gm1", cardNum = 27, team = 1, winLevel = 0, score = 30 };
        gm.UpdateGamePlayerInfo(L(g1));
        Assert.Same(g1, gm.GetGamePlayerInfo("gm1"));
        // cardNum 27 becomes 0 because it is set, while team 1 and score 30 are kept.
        gm.UpdateGamePlayerInfo(L(new GamePlayerInfo { uid = "gm1", cardNum = 0, winLevel = 2 }));
        Assert.Equal((0, 1, 2, 30), (g1.cardNum, g1.team, g1.winLevel, g1.score));
        gm.UpdateGamePlayerInfo(L(new GamePlayerInfo { uid = "gm1", team = 2, score = 0 }));
        Assert.Equal((0, 2, 2, 0), (g1.cardNum, g1.team, g1.winLevel, g1.score));
        // The update's cards replace the hand, in reverse order.
        gm.UpdateGamePlayerInfo(L(new GamePlayerInfo { uid = "gm1", cards = { new BetCard { value = 3 }, new BetCard { value = 4 }, new BetCard { value = 5 } } }));
        Assert.Equal(new[] { 5, 4, 3 }, g1.cards.ConvertAll(b => b.value));
        // Team only; unknown uids are not added.
        gm.UpdateGamePlayerTeam(L(new GamePlayerInfo { uid = "gm1", team = 0, score = 99, cardNum = 5 }, new GamePlayerInfo { uid = "gm9", team = 1 }));
        Assert.Equal((0, 0, 2, 0), (g1.cardNum, g1.team, g1.winLevel, g1.score));
        Assert.Null(gm.GetGamePlayerInfo("gm9"));
    }

    [Fact]
    public void ExitResMerge()
    {
        var gm = new GameManager();
        var first = new HPRoomAskExitRes { result = 3, isAgree = 1, uid = "gm1", name = "A", dismissTime = 60, dismiss = { "gm1" } };
        // With nothing held, the setter stores the given object itself.
        gm.ExitRes = first;
        Assert.Same(first, gm.ExitRes);
        // Later assignments merge into the held object instead of replacing it, as the Assert.Same
        // below confirms.
        gm.ExitRes = new HPRoomAskExitRes { isAgree = 0, dismissTime = 0, dismiss = { "gm2", "gm3" } };
        Assert.Same(first, gm.ExitRes);
        Assert.Equal((0, 0, 3, "gm1", "A"), (first.isAgree, first.dismissTime, first.result, first.uid, first.name));
        // The dismiss list is replaced whole, whatever it held.
        Assert.Equal(new[] { "gm2", "gm3" }, first.dismiss);
    }
}
