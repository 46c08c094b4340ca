using Xunit;

public class ProtocolTests
{
    [Fact]
    public void GiftBoxIsFetchedFromTheServer()
    {
        TestGame.Reset();
        TestGame.Server();
        object data = null;
        string error = "no call";

        Http_GetPostBox.Request((_data, _error) => { data = _data; error = _error; });

        Assert.Null(error);
        Assert.Same(Http_GetPostBox.GetData(), data);
        PostBox box = DataManager.instance.userData.postBox;
        Assert.Equal(new[] { 1, 2, 3 }, box.data.ConvertAll(post => post.gift_id));
        Assert.Equal(3, Global.instance.giftBoxCount);
        // In no-network mode a new PostBox reads the local save, so finding three posts shows that
        // the fetch stored them.
        Global.instance.isNoneNetworkMode = true;
        PostBox saved = new PostBox();
        saved.Load();
        Assert.Equal(3, saved.GetCount());
    }

    [Fact]
    public void RefusedOrFailedRequestGivesOnlyAnError()
    {
        TestGame.Reset();
        TestGame.Server();
        object data = "no call";
        string error = null;

        Http_SetUseCharacter.Request(9, (_data, _error) => { data = _data; error = _error; }, false);
        Assert.Null(data);
        Assert.Equal("no such hero", error);

        // Nothing listens on loopback port 1, so this request fails to connect.
        Global.instance.server_url = "http://127.0.0.1:1/";
        data = "no call";
        error = null;
        Http_GetStoreItemList.Request((_data, _error) => { data = _data; error = _error; });
        TestGame.Server();
        Assert.Null(data);
        Assert.NotNull(error);
    }
}
