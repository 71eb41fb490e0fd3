/*
 * Builds the OID list string written into certificate requests and decides whether order products
 * are qualified, judged by the id of each product's certificate template. The OID string starts
 * from one of two base sets, chosen by accreditation, and may get extra OIDs for the external
 * system type. The all-products check reuses the single-product rule, so the two methods share the
 * same id rules and exceptions.
 */
using Ru.TorvaTro.MiraLix.Classes;
using System;
using System.Security.Cryptography.X509Certificates;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
    static class OidHealper
    {
        /// <summary>
        /// Возвращает строку с перечнем OID для продукции
        /// </summary>
        /// <param name="IsAccredited">true - аккредитованный, false - неаккредитованный</param>
        /// <param name="systemType">Тип ВС ЗЦВ</param>
        /// <returns></returns>
        public static string GetOidsString(bool IsAccredited, ExternalSystemType systemType)
        {

            string oids = string.Empty;


            #region Базовый набор
            // The result always starts with "OID=", followed by comma-separated values. Each case
            // below appends with a leading comma, so the format stays valid.
            if (!IsAccredited)
            {
                oids = "OID=1.3.6.1.5.5.7.3.2,1.3.6.1.5.5.7.3.4,1.2.643.2.2.34.6";
            }
            else
            {
                oids = "OID=1.3.6.1.5.5.7.3.4,1.2.643.100.114.1,1.2.643.100.114.2,1.2.643.100.113.1,1.2.643.100.113.2,1.2.643.2.2.34.6,1.3.6.1.5.5.7.3.2";
            }
            #endregion

            // There is no default branch, so any enum value not listed here keeps the base set
            // unchanged.
            switch (systemType)
            {
                case ExternalSystemType.ESIA:
                case ExternalSystemType.ESK:
                    break;

                case ExternalSystemType.REESTR_MINCIFRY:
                    oids = oids + ",1.2.643.3.37.2.1.1.1";
                    break;

                case ExternalSystemType.SMEV:
                case ExternalSystemType.SMEV3:
                case ExternalSystemType.STORED_VALUE_CARD:
                case ExternalSystemType.MUP_ZC:
                    break;

                case ExternalSystemType.GIS_JKH:
                    oids = oids + ",1.2.643.3.37.2.1.2";
                    break;

                case ExternalSystemType.GIS_GMP:
                case ExternalSystemType.FTS:
                    break;

                case ExternalSystemType.INTEREVIEW_CUSTOMER:
                case ExternalSystemType.EGRIP:
                    break;

                //Удаленная корпоративная сеть
                case ExternalSystemType.VPN:
                    // Example: a non-accredited VPN order gives
                    // "OID=1.3.6.1.5.5.7.3.2,1.3.6.1.5.5.7.3.4,1.2.643.2.2.34.6,1.2.643.3.37.2.2.1".
                    oids = oids + ",1.2.643.3.37.2.2.1";
                    break;

                //На сервер 
                case ExternalSystemType.SERVER:
                    // The first OID here is the same one GIS_JKH adds, followed by one more.
                    oids = oids + ",1.2.643.3.37.2.1.2,1.2.643.3.37.2.1.2.1";
                    break;

                //Суд Общей юрисдикции
                case ExternalSystemType.SOME_C:
                //Суд Арбитражный
                case ExternalSystemType.SOU_A: break;

                //КСКД
                case ExternalSystemType.KSKD:
                    break;

                case ExternalSystemType.CROC:
                    break;
            }

            return oids;
        }

        /// <summary>
        /// Подтверждение квалифицированности продукта
        /// </summary>
        /// <param name="oProduct">Заказ</param>
        /// <returns>1 - квалифицированный</returns>
        public static bool IsProductQualified(OrderProduct oProduct)
        {
            // Template id 2 or 3 means qualified. A missing template or id 1 falls through to
            // false.
            if (oProduct.CertificateTemplate != null && (oProduct.CertificateTemplate.Id == 2 || oProduct.CertificateTemplate.Id == 3))
                return true;

            else if (oProduct.CertificateTemplate != null && oProduct.CertificateTemplate.Id != 1)
            {
                // Any other template id stops the check with an exception instead of returning
                // false, and callers such as IsAllProductsQualified let it through.
                throw new ArgumentNullException("CertificateDnTemplate.Id");
            }
            // 1 - тип сертификата Единый Репозитарий не квалифицированный
            return false;
        }
        /// <summary>
        /// Подтверждение квалифицированности всех продуктов
        /// </summary>
        /// <param name="order">Заказ</param>
        /// <returns>1 - квалифицированный</returns>
        public static bool IsAllProductsQualified(Classes.Order order)
        {
            // Returns false at the first unqualified product without checking the rest. An empty
            // product list returns true.
            foreach (OrderProduct oProduct in order.ProductsOrServices)
            {
                if (IsProductQualified(oProduct))
                {
                    continue;
                }
                return false;
            }
            return true;
        }
    }
}
