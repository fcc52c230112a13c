/// <summary>
/// Help entry on the title screen. It works as the options entry does, and FadeOutHelp reads its
/// go flag.
/// </summary>
public class HelpMenuScript : optionsscript {
}
