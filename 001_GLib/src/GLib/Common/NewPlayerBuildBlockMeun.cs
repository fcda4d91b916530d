/*
 * Data classes describing block-programming menus. A BuildBlockMeun lists BlockCenter entries with
 * position, limits and flags, each holding BlockValue parameters that can nest through
 * ChildBlockValue. BlockData and MessageArgs describe a block type's messages and parameters, and
 * DropdownParameter adds a name and options to a parameter. Only FlayoutUpack and BlockData are
 * marked Serializable, and DropdownParameter.Set is the only method.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GLib.Common
{
    [Serializable]
    public class FlayoutUpack
    {
        public string blockly;
        public string workspaceLayout;
        public string blocklyLocales;
        public string[] resoruceFiles;
        public string blocklyField;
    }
    public class BaseParameter
    {
        public string type;
        public bool IsDrop;
    }

    public class BlockValue
    {
        public string ValueName;      //Block的参数名
        public string ShadowType;      //类型
        public string ShadowId;         //默认ID
        public string FieldName;      //参数非可输入类，类型为sheep_EncodeFunctionDraw时使用。解析器解析类型赋值的变量
        public string FieldId;        //参数非可输入类，类型为sheep_EncodeFunctionDraw时使用。解析器解析类型赋值的ID
        public string FieldVariable; //参数非可输入类，可拖放类型时，记录引入的变量 

        public object Values;      //用于参数为可输入类（类型返回值为STRING，NUMBER，BOOL时会用到）记录输入值，或在类型为拖放时，记录对应的值
        /// <summary>
        /// Holds a further BlockValue, so parameters can nest to any depth.
        /// </summary>
        public BlockValue ChildBlockValue;   //参数嵌套。类型只可为拖放
        public List<ProgramBlock> listProgramBlock;
    }

    [Serializable]
    public class BlockData
    {
        public string type;

        public List<MessageArgs> listMessage;
        public string category;
        public string[] extensions;
    }

    public class MessageArgs
    {
        public string message;
        public List<BaseParameter> listBaseParameter;
    }

    public class BlockCenter
    {
        public string FieldType;
        public string ID;
        public int usedCountLimit;
        public bool isDynamicComponent;      //判断是否是动态生成的程序块
        public bool isHideBlcok;             //判断组件方块是否显示 
        public bool isUnableDelBlock;             //判断组件方块是否可以删除 
        public bool isResourceBlock;          //添加静态资源方块到Block的Json中
        public float x;
        public float y;
        public List<BlockValue> listValue;
    }

    public class BuildBlockMeun
    {
        public string BuildBlockID;
        public List<BlockCenter> listBlock;
        public List<string> listColour;
        public string Name;
        public bool Hidden;
        public string custom;
        public string iconUrl;

    }

    public class Options
    {
        public string name;
        public string src;
        public string value;
        /// <summary>
        /// Null when no width or height is given.
        /// </summary>
        public float? width;
        public float? height;
    }

    public class DropdownParameter : BaseParameter
    {
        public string name;
        public List<Options> listOptions;

        /// <summary>
        /// Copies every field from param. The options go into a new list, so adding or removing
        /// options on either object later leaves the other unchanged, but the Options objects
        /// themselves are shared. A null source list gives null rather than an empty list.
        /// </summary>
        public void Set(DropdownParameter param)
        {
            this.name = param.name;
            if (param.listOptions != null)
            {
                this.listOptions = new List<Options>();
                this.listOptions.AddRange(param.listOptions);
            }
            else
            {
                this.listOptions = null;
            }
            this.type = param.type;
            this.IsDrop = param.IsDrop;
        }
    }
}
