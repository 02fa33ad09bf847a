/*
 * Holds question rows. The shared base keeps the fields and takes the theme title and theme index
 * afterwards through AddValue, while the XML and JSON subclasses fill the rest from attributes or
 * fields. Both subclasses set Name to the difficulty followed by the question text, so the same
 * text at two difficulties gives two keys. Both also copy the answers into Anss as strings.
 */
using System;
using System.Collections;
using System.Xml;
using LitJson;


public class XmlQuestionData : QuestionsData
{
    public XmlQuestionData()
    {
    }
    /// <summary>
    /// Only the XML variant reads a repeat rate, parsed as a double.
    /// </summary>
    public double repeatRate { get; set; }    
    public override void Initional(object data)
    {
        NAME = "XmlQuestionData";
        XmlElement _infoin = (XmlElement)data;
        Content = _infoin.GetAttribute("name");
        AudioQues = _infoin.GetAttribute("questionaudio");
        AudioNormal = _infoin.GetAttribute("normalaudio");
        difficulty = int.Parse(_infoin.GetAttribute("difficulty"));
        indexed = int.Parse(_infoin.GetAttribute("number"));
        ansCount = int.Parse(_infoin.GetAttribute("anscount"));
        timer = int.Parse(_infoin.GetAttribute("timer"));
        repeatRate = double.Parse(_infoin.GetAttribute("repeatRate"), System.Globalization.CultureInfo.InvariantCulture);
        // Example: difficulty 2 and content "cat" give Name "2cat".
        Name = difficulty.ToString() + Content;
        // Answers are split on both the ASCII comma and the full-width comma, and empty pieces are
        // dropped: "a,b，,c" gives a, b and c. ansCount is read on its own and is not compared with
        // this count.
        string[] infoans = _infoin.GetAttribute("answers").Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
        Anss = new ArrayList();
        for (int i = 0; i < infoans.Length; i++)
        {
            Anss.Add(infoans[i]);
        }
    }
}


public class QuestionsData : IData
{
    public QuestionsData()
    {
    }
    public string Name { get; set; }
    public string Title { get; set; }
    public int TitleIndex { get; set; }
    public string Content { get; set; }
    public ArrayList Anss { get; set; }
    public string AudioQues { get; set; }
    public int difficulty { get; set; }
    public int indexed { get; set; }
    public string AudioNormal { get; set; }
    public int ansCount { get; set; }
    public int timer { get; set; }

    public override void AddValue(string type, object data)
    {
        // The base handler runs for every key. Only Title and TitleIndex are then copied into
        // properties here; other keys change nothing in this class.
        base.AddValue(type, data);
        if(type.Equals("Title"))
        {
            Title = (string)data;
        }else if(type.Equals("TitleIndex"))
        {
            // This unboxes, so the value must be a boxed int; a long or a string throws.
            TitleIndex = (int)data;
        }
    }
}


public class JsonQuestionsData : QuestionsData
{
    public JsonQuestionsData()
    {
    }

    public override void Initional(object data)
    {
        NAME = "QuestionsData";
        JsonData _infoin= (JsonData)data;
        Title = _infoin["主题"].ToString();
        Content = _infoin["题目文字"].ToString();
        AudioQues = _infoin["问题"].ToString();
        AudioNormal = _infoin["通用音频"].ToString();
        difficulty = int.Parse(_infoin["难度"].ToString());
        indexed = int.Parse(_infoin["序号"].ToString());
        ansCount = int.Parse(_infoin["答案数量"].ToString());
        timer = int.Parse(_infoin["时间"].ToString());
        Name = difficulty.ToString() + Content;
        // The answer field must be a JSON array, and its element count sets how many answers are
        // copied.
        int answum = _infoin["答案"].Count;
        Anss = new ArrayList();
        for (int i = 0; i < answum; i++)
        {
            // Each element becomes text through ToString, so a numeric answer is stored as its
            // digits.
            Anss.Add(_infoin["答案"][i].ToString());
        }
    }
}
