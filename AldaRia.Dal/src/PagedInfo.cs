/*
 * Serializable paging request: Size is the rows per page and Num the current page. Neither is
 * validated, and the parameterless constructor leaves both zero.
 */
using System;
namespace AldaRia.Dal
{
    [Serializable()]
    public class PagedInfo					//分页数据结构
    {
        private int _size;					//每页记录数
        private int _num;					//当前页

        public PagedInfo()
        {
        }
        public PagedInfo(int size, int num)
        {
            _size = size;
            _num = num;
        }

        public int Size
        {
            get {return _size;}
            set {_size = value;}
        }

        public int Num
        {
            get {return _num;}
            set {_num = value;}
        }
    }
}
