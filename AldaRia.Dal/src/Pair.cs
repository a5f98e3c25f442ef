/*
 * Serializable name/value pair used as a command parameter, with a direction and size that the
 * provider classes copy onto their parameters.
 */
using System;
using System.Data;

namespace AldaRia.Dal
{
    [Serializable()]
    public class Pair						//数据形对结构
    {
        private string _name;				//名称
        private object _value;				//数据

        public Pair()
        {
        }
        /// <summary>
        /// Sets Input direction and Size 0; the provider classes apply Size only to pairs whose
        /// direction is not Input.
        /// </summary>
        public Pair(string pname, object pvalue)
        {
            _name = pname;
            _value = pvalue;
            _direct = ParameterDirection.Input;
        }
        /// <summary>
        /// Shorthand for an InputOutput parameter; for example, Pair("total", 0, 4) gives direction
        /// InputOutput and Size 4.
        /// </summary>
        public Pair(string pname, object pvalue, int length) : this(pname, pvalue, ParameterDirection.InputOutput, length)
        {
        }
        /// <summary>
        /// Chains to the two-argument constructor, which sets Input, and then overwrites the
        /// direction and size.
        /// </summary>
        public Pair(string pname, object pvalue, ParameterDirection direct, int length) : this(pname, pvalue)
        {
            _direct = direct;
            _size = length;
        }


        public string Name
        {
            get{ return _name;} 
            set
            {
                if (_name != value)
                {
                    _name = value;
                }
            }
        }
        public object Value
        {
            get { return _value;   }
            set { 
                if (_value != value)
                {
                    _value = value;
                }
            }
        }
        private ParameterDirection _direct;			//参数方向
    	public ParameterDirection Direct
    	{
    		get { return _direct;}
    		set	{_direct = value;	}
    	}

        private int _size;				//参数大小
    	public int Size
    	{
    		get {return _size;}
    		set {_size = value;}
    	}
    }
}
