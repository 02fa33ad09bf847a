/*
 * Reads a prop's count by index, the prop list and a state number.
 */
using System.Collections;

public interface IGetProp
{
    int getpropnum(int pindex);
    ArrayList getprops();
    int getpstatenum();
}
