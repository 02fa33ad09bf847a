public class AnsUIData : AnsUIbaseData
{
}
