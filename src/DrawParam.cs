/*
 * Plain data holder pairing a crown count with a list of integer bestAwards.
 */
using System.Collections.Generic;

public class DrawParam
{
    public int crown;
    public List<int> bestAwards = new List<int>();
}
