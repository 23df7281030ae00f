/*
 * Chooses and stores the display language, and turns a text key into that language's string while
 * switching the label's font to match. The first read of m_Language maps the device language to a
 * Language value and saves it; later reads use the stored value. Changing the language raises
 * UpdateLanguage, and LanguageText components answer it by calling GetInfo again.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameLanguage
{
    private Language language=Language.En;
    /// <summary>
    /// 语言设置
    /// </summary>
    public Language m_Language
    {
        get
        {
            // The "UserLanguage" flag is set to 1 below, so device-language detection runs only on
            // the very first read.
            if (PlayerPrefs.GetInt("UserLanguage", 0)==0)
            {
                //第一次打开获取手机语言版本
                m_SystemLanguage =Application.systemLanguage;
                switch (m_SystemLanguage)
                {
                    case SystemLanguage.ChineseSimplified:
                        language = Language.Cn; break;
                    case SystemLanguage.English:
                        language = Language.En; break;
                    case  SystemLanguage.French:
                        language = Language.FR; break;
                    case SystemLanguage.German:
                        language = Language.DE; break;
                    case SystemLanguage.Italian:
                        language = Language.IT; break;
                    case SystemLanguage.Portuguese:
                        language = Language.PT; break;
                    case SystemLanguage.Spanish:
                        language = Language.XB; break;
                    case SystemLanguage.ChineseTraditional:
                        language = Language.TW; break;
                    // Any system language not listed falls back to English. NL and ML are never
                    // chosen here and can only come from the setter or the lan argument.
                    default:language = Language.En;break;
                }
                PlayerPrefs.SetInt("UserLanguage",1);
                PlayerPrefs.SetInt("language",(int)language);
            }
            else
            {
                language = (Language)PlayerPrefs.GetInt("language", 1);
            } 
           
            

            return language;
        }
        set {
            // The comparison reads the getter, which on a first run may detect and store the
            // device language before comparing.
            if (m_Language == value)
            {
                return;
            }
            language = value;
            PlayerPrefs.SetInt("language", (int)value);
            Singleton.Instance.m_EventMgr.DisEvent(EventName.UpdateLanguage, null);
        }
    }

    /// <summary>
    /// Fetches the row for key from TableMgr, picks the column for lan (or for m_Language when lan
    /// is None) and assigns the matching font to lbl. An unknown key gives a null row, so reading a
    /// column throws NullReferenceException. A language with no case returns an empty string and
    /// leaves the font alone.
    /// </summary>
    public string GetInfo(int key,Text lbl ,Language lan = Language.None)
    {
        string str = string.Empty;
        Td_Language.Param param = TableMgr.Instance.GetLanguage(key);
        switch (lan == Language.None ? m_Language : lan)
        {
            case Language.En:
                str = param.EN;
                lbl.font = m_HuaWen;
                break;
            case Language.Cn:
                str = param.CN;
                lbl.font = m_HuaWen;
                break;
            case Language.NL:
                str = param.NL;
                lbl.font = m_HuaWen;
                break;
            case Language.FR:
                str = param.FR;
                lbl.font = m_ArialRoundedBold;
                break;
            case Language.DE:
                str = param.DE; 
                lbl.font = m_ArialRoundedBold;
                break;
            case Language.IT:
                str = param.IT;
                lbl.font = m_HuaWen;
                break;
            case Language.ML:
                str = param.ML;
                lbl.font = m_HuaWen;
                break;
            case Language.PT:
                str = param.PT;
                lbl.font = m_ArialRoundedBold;
                break;
            case Language.XB:
                str = param.XB;
                lbl.font = m_ArialRoundedBold;
                break;
            case Language.TW:
                str = param.TW;
                lbl.font = m_ArialRoundedBold;
                break;
            default: break;
        }
        return str;
    }
     private Font m_HuaWen;
    private Font m_ArialRoundedBold;
    public SystemLanguage m_SystemLanguage;
}
