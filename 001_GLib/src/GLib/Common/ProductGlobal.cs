/*
 * Lazily created, process-wide holder for the current product model and a foreground flag, each
 * set and read through plain setter and getter pairs.
 */
namespace GLib.Common
{
public class ProductGlobal
{
    /// <summary>
    /// Starts true, so the app counts as in the foreground until SetIsForontDesk(false) is called.
    /// </summary>
    private bool m_IsInFrontDesk = true;
    /// <summary>
    /// 属于后台最大时间 单位为：秒 
    /// </summary>
    private int m_InBackgrounderNum = 20;


    private static ProductGlobal _Instance;

    public static ProductGlobal Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new ProductGlobal();
                // Runs only right after the first construction, and its body is empty.
                Initialize();

            }

            return _Instance;
        }
    }
    /// <summary>
    /// Stays None until SetProductModel is called, and GetProductGlobal returns it as is.
    /// </summary>
    private ProductModel m_productModel = ProductModel.None;
    private System.Nullable<System.DateTime> m_InBackGrounderTime;

    private static void Initialize()
    {

    }
    public void SetProductModel(ProductModel productModel)
    {
        TRACE.TraceLn(productModel.ToString());
        m_productModel = productModel;
    }

    public void SetIsForontDesk(bool bState)
    {
        m_IsInFrontDesk = bState;
    }

    public void CheckIntoBackStage()
    {
    }
    public ProductModel GetProductGlobal()
    {
        return m_productModel;
    }

    public bool GetIsForontDeskState()
    {
        return m_IsInFrontDesk;
    }

}
}
