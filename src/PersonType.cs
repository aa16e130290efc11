/// <summary>
/// Five characters, numbered implicitly 0–4 with COMMANDER first.
/// </summary>
public enum PersonType  //场景中可点击人物
{
    COMMANDER,
    SCIENTIST,
    SHOPGIRL,
    SERGEANT,
    CASINOGIRL
}
