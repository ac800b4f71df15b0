namespace BaseData
{
    /// <summary>
    /// Menu record for one hot-pot dish; the food lists are kept as plain strings.
    /// </summary>
    public class HotPotInfo
    {
        public int OrderID { get; set; }

        public string OrderName { get; set; }

        /// <summary>
        /// 需要的关键字
        /// </summary>
        public string KeyWord { get; set; }

        /// <summary>
        /// 盘子上真正的食物，是可以给用户展示的所有食物
        /// </summary>
        public string FoodOnPlate { get; set; }

        /// <summary>
        /// 锅子上可以吃到的食物
        /// </summary>
        public string FoodEatable { get; set; }

        /// <summary>
        /// 菜单上需要的食材
        /// </summary>
        public string MaterialSheng { get; set; }
        public string MaterialShu { get; set; }

        /// <summary>
        /// 影响角色表情的因素（根据顾客定制的内容）
        /// </summary>
        public bool IsSpicy { get; set; }

        public int Stars { get; set; }//菜品的几个星级
    }
}  
