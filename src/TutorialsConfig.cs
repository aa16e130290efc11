/// <summary>
/// Tutorial steps 1–11, with None = 12 after them; the tutorial kinds start at 1.
/// </summary>
public enum TutorialsProgress
{
    Step_01 = 1,
    Step_02 = 2,
    Step_03 = 3,
    Step_04 = 4,
    Step_05 = 5,
    Step_06 = 6,
    Step_07 = 7,
    Step_08 = 8,
    Step_09 = 9,
    Step_10 = 10,
    Step_11 = 11,
    None = 12
}
public enum TutorialsType
{
    TextOnly = 1,
    ButtonClick = 2
}
