// Stands in for the back-office Omni web service: terminals, customers, member contacts, offers,
// recommendations and item look-ups (prices, stock, cross-selling, images).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using MelriVik.Omni.Domain.DataModel.Base.Requests;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Loyalty.Items;
using MelriVik.Omni.Domain.DataModel.Loyalty.Members;
using MelriVik.Omni.Domain.DataModel.Pos.Items;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions;
using Newtonsoft.Json.Linq;

namespace OmniServer
{
    public partial class Server
    {
        private readonly Dictionary<string, string> registrations = new Dictionary<string, string>();

        private void AddLookups()
        {
            functions["Ping"] = a => string.Format("Omni service stand-in: store {0}, {1} terminals, {2} transactions posted", data.Stores[0].Id, data.Terminals.Count, journal.Count);
            functions["TerminalRegistration"] = a =>
            {
                var terminalId = Text(a, "terminalId");
                if (!data.Terminals.Any(x => x.Id == terminalId))
                {
                    throw NotFound("Terminal", terminalId);
                }
                registrations[terminalId] = Text(a, "uniqueId");
                return true;
            };
            functions["ReceiptNumberGetLast"] = a =>
            {
                string last;
                return lastReceipts.TryGetValue(Text(a, "terminalId"), out last) ? last : string.Empty;
            };

            functions["CustomerSearch"] = a =>
            {
                var search = Text(a, "searchString");
                var byId = new Func<Customer, bool>(x => string.Equals(x.Id, search, StringComparison.OrdinalIgnoreCase));
                var byEmail = new Func<Customer, bool>(x => Contains(x.Email, search));
                var byName = new Func<Customer, bool>(x => Contains(x.Name, search));
                var byPhone = new Func<Customer, bool>(x => Contains(x.Address?.PhoneNumber, search));
                var match = new[] { byId, byEmail, byName, byPhone, x => byId(x) || byEmail(x) || byName(x) || byPhone(x) }[(int)a["searchType"]];
                return data.Customers.Where(match).Take((int)a["maxNumberOfRowsReturned"]).ToList();
            };
            functions["MemberContactSearch"] = a =>
            {
                var search = Text(a, "search");
                var match = new Func<MemberContact, bool>[] { x => x.Card?.Id == search, x => Contains(x.Email, search), x => Contains(x.Name, search) || Contains(x.UserName, search), x => Contains(x.Phone, search) }[(int)a["searchType"]];
                return data.Contacts.Where(match)
                    .Take((int)a["maxNumberOfRowsReturned"]).Select(ContactReply).ToList();
            };
            functions["MemberContactGetById"] = a => ContactReply(data.Contacts.Find(x => x.Id == Text(a, "id")) ?? throw NotFound("Contact", Text(a, "id")));
            functions["ContactGetByCardId"] = a => ContactReply(ContactByCard(Text(a, "cardId")));
            functions["ContactCreate"] = a =>
            {
                var contact = Arg<MemberContact>(a, "contact");
                if (string.IsNullOrEmpty(contact.UserName) || data.Contacts.Any(x => string.Equals(x.UserName, contact.UserName, StringComparison.OrdinalIgnoreCase)))
                {
                    throw new Fault("UserNameInvalid", "The user name is empty or taken: " + contact.UserName);
                }
                contact.Id = "MC" + (data.Contacts.Count + 1).ToString("D4");
                contact.Card = new Card { Id = (data.Contacts.Select(x => long.Parse(x.Card.Id)).DefaultIfEmpty(10000).Max() + 1).ToString() };
                contact.Account = new Account();
                contact.Name = string.IsNullOrEmpty(contact.Name) ? contact.FirstName : contact.Name;
                data.Contacts.Add(contact);
                return ContactReply(contact);
            };
            functions["POSPublishedOffersGetByCardId"] = a => OffersFor(ContactByCard(Text(a, "cardId")), Text(a, "itemId"), Text(a, "storeId"));

            functions["RecommendedActive"] = a => data.Setting("RecommendationsActive") == "true";
            functions["RecommendedItemsGet"] = a =>
            {
                var itemIds = Text(a, "itemIds").Split(',');
                return itemIds.SelectMany(x => data.Recommendations.ContainsKey(x) ? data.Recommendations[x] : new List<string>())
                    .Distinct().Except(itemIds).Select(x => new RecommendedItem { Id = x }).ToList();
            };

            functions["ItemPriceCheck"] = a =>
            {
                var transaction = Arg<RetailTransaction>(a, "transaction");
                var request = Arg<ItemPriceCheckRequest>(a, "request");
                var requests = transaction?.SaleLines.Select(x => new ItemPriceCheckLineRequest { ItemId = x.Item.Id, VariantId = (x.Item as RetailItem)?.SelectedVariant?.Id, Uom = x.Item.UnitOfMeasure?.Id })
                    ?? request.ItemPriceCheckLineRequests;
                var store = transaction?.Terminal.Store ?? data.Stores.Find(x => x.Id == request.StoreId) ?? throw NotFound("Store", request.StoreId);
                // The customer or member priced for must be known to the service
                if (!string.IsNullOrEmpty(request?.CustomerId) && !data.Customers.Any(x => x.Id == request.CustomerId))
                {
                    throw NotFound("Customer", request.CustomerId);
                }
                if (!string.IsNullOrEmpty(request?.MemberCardNo))
                {
                    ContactByCard(request.MemberCardNo);
                }
                return new ItemPriceCheckResponse
                {
                    ItemPriceCheckLineResponses = requests.Select(x => new ItemPriceCheckLineResponse
                    {
                        ItemId = x.ItemId,
                        VariantId = x.VariantId ?? string.Empty,
                        Price = Math.Round(PriceOf(store.Id, x.ItemId, x.VariantId, x.Uom) * (100 - DiscountOf(store.Id, x.ItemId, x.VariantId)) / 100, 2, MidpointRounding.AwayFromZero),
                        CurrencyCode = store.Currency.Id
                    }).ToList()
                };
            };
            functions["ItemsInStockGet"] = a =>
            {
                var days = (int)a["arrivingInStockInDays"];
                return data.Stock.Where(x => x.ItemId == Text(a, "itemId") && Matches(x.VariantId, Text(a, "variantId")) && Matches(x.StoreId, Text(a, "storeId")))
                    .GroupBy(x => x.StoreId)
                    .Select(x => new InventoryResponse { StoreId = x.Key, QtyActualInventory = x.Sum(s => s.Qty + (s.InboundDays <= days ? s.InboundQty : 0)) }).ToList();
            };
            functions["ItemCrossSelling"] = a => data.CrossSell.ContainsKey(Text(a, "itemId")) ? data.CrossSell[Text(a, "itemId")] : new List<string>();

            functions["ImageGetByItemId"] = a => Draw(data.Images.Find(x => x.ItemId == Text(a, "itemId")), Text(a, "itemId"), a);
            functions["ImageGetByItemVariant"] = a => data.Images.Where(x => x.ItemId == Text(a, "itemId") && Matches(x.VariantId, Text(a, "variantId"))).Select(x => Draw(x, x.Id, a)).ToList();
            functions["ImageMPOSGetById"] = a => Draw(data.Images.Find(x => x.Id == Text(a, "id")), Text(a, "id"), a);
            functions["ImagePrinterLogoGetByStoreId"] = a => Draw(data.Images.Find(x => x.StoreId == Text(a, "storeId")), Text(a, "storeId"), a);
        }

        private MemberContact ContactByCard(string cardId)
        {
            // The app also looks a contact up by the contact id it holds
            return data.Contacts.Find(x => x.Card?.Id == cardId) ?? data.Contacts.Find(x => x.Id == cardId) ?? throw NotFound("Contact", cardId);
        }

        private List<Offer> OffersFor(MemberContact contact, string itemId, string storeId)
        {
            return data.Offers.Where(x => Matches(contact.Id, x.ContactId) && (x.ItemIds.Count == 0 || itemId == "" || x.ItemIds.Contains(itemId)) && (storeId == "" || Matches(storeId, x.StoreId))).ToList();
        }

        // The contact without its password, with its offers
        private JObject ContactReply(MemberContact contact)
        {
            var reply = JObject.FromObject(contact, serializer);
            reply.Remove("Password");
            reply["PublishedOffers"] = JArray.FromObject(OffersFor(contact, "", ""));
            return reply;
        }

        // A 24-bit BMP of the asked size (at most 512 x 512) in the image's colour, base64-encoded
        private ImageView Draw(Image image, string id, JObject args)
        {
            if (image == null)
            {
                throw NotFound("Image", id);
            }
            var size = args["imageSize"];
            int width = Math.Clamp((int?)size?["Width"] ?? 0, 1, 512), height = Math.Clamp((int?)size?["Height"] ?? 0, 1, 512);
            var rgb = int.Parse(image.Color.TrimStart('#'), NumberStyles.HexNumber);
            var stride = (width * 3 + 3) / 4 * 4;
            var bmp = new MemoryStream();
            var writer = new BinaryWriter(bmp);
            writer.Write((short)0x4D42);
            writer.Write(54 + stride * height);
            writer.Write(0);
            writer.Write(54);
            writer.Write(40);
            writer.Write(width);
            writer.Write(height);
            writer.Write((short)1);
            writer.Write((short)24);
            writer.Write(new byte[24]);
            for (var y = 0; y < height; y++)
            {
                for (var x = 0; x < width; x++)
                {
                    writer.Write(new[] { (byte)rgb, (byte)(rgb >> 8), (byte)(rgb >> 16) });
                }
                writer.Write(new byte[stride - width * 3]);
            }
            return new ImageView { Image = Convert.ToBase64String(bmp.ToArray()) };
        }
    }
}
