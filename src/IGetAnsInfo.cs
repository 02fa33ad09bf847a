/*
 * Reads the question list and a question count for a given name.
 */
using System.Collections;

public interface IGetAnsInfo
{
    ArrayList GetQds();
    int GetqdCount(string qname);
}
