/// <summary>
/// Abstract contract with two hooks: setting a question and its icon.
/// </summary>
public abstract class AnsFactory
{
    public abstract void SetQuestion();

    public abstract void SetQuestionIcon();
}
