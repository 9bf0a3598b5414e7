/*
 * Plain data holder for guide progress: two ids and two lists of finished ids.
 */
using System.Collections.Generic;

public class GuideDataParam
{
    public int guideId;
    public int curId;
    public List<int> GuideFinishIds = new List<int>();
    public List<int> GuideSeriesFinishIds = new List<int>();
}
