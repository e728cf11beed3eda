// The iOS side's parameters; EasySDK.SSWSdkConfig rewrites each line with its values.
#import <Foundation/Foundation.h>

NSString *umengAppKey = @"";
NSString *weixinAppId = @"";
NSString *weixinAppSecret = @"";
NSString *qqAppId = @"";
NSString *qqAppSecret = @"";
NSString *shareTitle = @"";
NSString *shareUrl = @"";
NSString *adsMogokey = @"";
