/*
 * Business contract whose one method carries the cache aspect attribute.
 */
using Crow.Library.Aspects.Attributes;

namespace ConsoleApplication1
{
    public interface IDataBusiness
    {
        [CacheAttribute]
        Data UpdateDataByIdAndReturnNewData(int id);
    }
}
